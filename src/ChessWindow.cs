using System.Collections.Generic;

/// <summary>
/// The chess board screen.
/// </summary>
public class ChessWindow : WindowBase
{
    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }

    /// <summary>
    /// Back to the board after a fight failed to start: closes the windows opened over it (dialogs, such as
    /// the message line, stay).
    /// </summary>
    public void restoreScreen()
    {
        List<WindowBase> windows = UiManager.Instance.windows;
        for (int i = windows.Count - 1; windows[i] != this; i--)
        {
            if (!windows[i].isDialog)
                windows[i].finishWindow();
        }
    }
}
