/// <summary>
/// Claims an online gift: the callback gets true when the server answers "ok".
/// </summary>
public class OnlineAwardGetFPort : BaseFPort
{
    private CallBack<bool> callback;

    public void access(CallBack<bool> callback, int sid)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/online_award_port/get_award");
        message.addValue("sid", new ErlInt(sid));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        CheckIsOK(message, callback);
    }
}
