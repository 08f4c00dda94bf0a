/// <summary>
/// The cloud transition shown over the screen before a battle.
/// </summary>
public class CloudView : WindowBase
{
    /// <summary>
    /// Closes the transition when one is shown.
    /// </summary>
    public static void Close()
    {
        CloudView view = UiManager.Instance.getWindow<CloudView>();
        if (view != null)
            view.finishWindow();
    }
}
