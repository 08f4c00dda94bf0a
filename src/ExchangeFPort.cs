/// <summary>
/// Exchanges a count of an exchange. On "ok" the count is added to the used times and the first cost
/// leaves the props held and a prop exchanged joins them, then the callback runs; another reply is shown as an alert.
/// </summary>
public class ExchangeFPort : BaseFPort
{
    private int sid;
    private int num;
    private CallBack callback;

    public void exchange(int sid, int num, CallBack callback)
    {
        this.sid = sid;
        this.num = num;
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/exchange_port/exchange");
        message.addValue("sid", new ErlInt(sid));
        message.addValue("num", new ErlInt(num));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        CheckIsOK(message, ok =>
        {
            if (!ok)
            {
                return;
            }
            ExchangeManagerment.Instance.addUsed(sid, num);
            ExchangeSample sample = new Exchange(sid).getExchangeSample();
            PrizeSample cost = sample.conditions[0][0];
            StorageManagerment.Instance.addProp(cost.pSid, -cost.num * num);
            if (sample.type == (int)Goods.TYPE.PROP)
            {
                StorageManagerment.Instance.addProp(sample.exchangeSid, sample.num * num);
            }
            callback();
        });
    }
}
