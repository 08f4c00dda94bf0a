/// <summary>
/// Asks for a notice's server state: the reply's value is {consumed, [{goodsSid, need, {type, sid, num}}, ...]}.
/// </summary>
public class NoticeActiveGetFPort : BaseFPort
{
    private int sid;
    private CallBack callback;

    public void access(int sid, CallBack callback)
    {
        this.sid = sid;
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/notice_active_port/get_active");
        message.addValue("sid", new ErlInt(sid));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        CheckValue(message, arr =>
        {
            NoticeActiveManagerment.Instance.parse(sid, arr);
            callback();
        });
    }
}
