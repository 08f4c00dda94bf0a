/// <summary>
/// The affinity info: the reply's value [{card sid, exp}...] goes to CardIntimacyManager, then the
/// callback runs.
/// </summary>
public class CardIntimacyGetInfoFPort : BaseFPort
{
    private CallBack callback;

    public void getInfo(CallBack callback)
    {
        this.callback = callback;
        access(new ErlKVMessage("/yxzh/card_intimacy_port/get_info"));
    }

    public override void read(ErlKVMessage message)
    {
        CheckValue(message, array =>
        {
            CardIntimacyManager.Instance.parseInfo(array as ErlList);
            if (callback != null)
            {
                callback();
            }
        });
    }
}
