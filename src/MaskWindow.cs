/// <summary>
/// The UI lock: while it is on, clicks are refused. A click locks it, and its handler unlocks it.
/// </summary>
public class MaskWindow
{
    public static bool isLocked { get; private set; }

    public static void LockUI()
    {
        isLocked = true;
    }

    public static void UnlockUI()
    {
        isLocked = false;
    }

    // The lock set on (true) or off.
    public static void LockUI(bool locked)
    {
        isLocked = locked;
    }
}
