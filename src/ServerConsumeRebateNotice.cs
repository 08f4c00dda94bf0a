/// <summary>
/// A consume rebate notice that reads its ActiveTime afresh each time; no notice type of the
/// tables makes one yet.
/// </summary>
public class ServerConsumeRebateNotice : Notice
{
    public ServerConsumeRebateNotice(int sid)
        : base(sid)
    {
    }
}
