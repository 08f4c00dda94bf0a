/// <summary>
/// The online gifts' state: the reply's value {start time, stored online seconds, [claimed sids]}
/// goes to OnlineAwardManager, then the callback runs.
/// </summary>
public class OnlineAwardInfoFPort : BaseFPort
{
    private CallBack callback;

    public void access(CallBack callback)
    {
        this.callback = callback;
        access(new ErlKVMessage("/yxzh/online_award_port/get_info"));
    }

    public override void read(ErlKVMessage message)
    {
        CheckValue(message, array =>
        {
            OnlineAwardManager.Instance.bytesRead(array);
            if (callback != null)
            {
                callback();
            }
        });
    }
}
