public class MessageBoxConst
{
    /// <summary>
    /// The event of a dialog's OK button.
    /// </summary>
    public const int yes = 1;
}
