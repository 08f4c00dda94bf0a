public class msg_event
{
    /// <summary>
    /// The event of a dialog's cancel or close button.
    /// </summary>
    public const int dialogCancel = 2;
}
