/// <summary>
/// What a dialog hands to its callback: which button was pressed, its event, and a number or text.
/// The event constants (here, msg_event, MessageBoxConst) are of one type and compare with each other.
/// </summary>
public class MessageHandle
{
    /// <summary>
    /// A count picker's buy event, with the count in msgNum.
    /// </summary>
    public const int GAMEBOX_MSG_EVENT_ONE = 3;

    public class MessageEvent
    {
        public const int Click_Ok = MessageBoxConst.yes;
    }

    public int type;

    public int msgEvent;

    public int msgNum;

    public string msgStr;

    public int buttonID;
}
