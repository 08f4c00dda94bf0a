/// <summary>
/// Auto play: while it is on, windows press their own buttons after waitTime seconds.
/// </summary>
public class AutoCrusadeManager
{
    public bool inAutomaticState;

    public float waitTime = 1f;

    public static AutoCrusadeManager Instance
    {
        get { return SingleManager.Instance.getInstance<AutoCrusadeManager>(); }
    }

    /// <summary>
    /// Presses the entry window's start button.
    /// </summary>
    public void FalseClick(MissionJoinWindow window)
    {
        window.buttonEventBase(window.missionWinItem.start.gameObject);
    }
}
