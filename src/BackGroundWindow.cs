/// <summary>
/// The full-screen picture behind the windows.
/// </summary>
public class BackGroundWindow : MonoBase
{
    public UITexture background;

    public void switchBackGround(string name)
    {
        // The texture path is texture/backGround/ followed by the name.
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/backGround/" + name, background);
        background.gameObject.SetActive(true);
    }

    public void hideAllBackGround(bool hide = true)
    {
        // Called with false, it shows the picture again without reloading it.
        background.gameObject.SetActive(!hide);
    }
}
