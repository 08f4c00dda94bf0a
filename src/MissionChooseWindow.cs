/// <summary>
/// The chapter's missions, under the entry window; hidden while a mission loads.
/// </summary>
public class MissionChooseWindow : WindowBase
{
    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }

    public void hideUI()
    {
        gameObject.SetActive(false);
    }
}
