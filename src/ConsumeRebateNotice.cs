/// <summary>
/// A consume rebate notice: its page counts its times down from the row's ActiveTime, kept here.
/// </summary>
public class ConsumeRebateNotice : Notice
{
    public ActiveTime activeTime;

    public ConsumeRebateNotice(int sid)
        : base(sid)
    {
        activeTime = getActiveTime();
    }
}
