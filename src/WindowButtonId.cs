/// <summary>
/// The buttonID that a dialog's buttons report: the confirming button 1, the other 0.
/// </summary>
public class WindowButtonId
{
    public const int BUTTON_OK = 0;

    public const int BUTTON_YES = 1;
}
