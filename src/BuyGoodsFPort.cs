/// <summary>
/// Buys a count of goods. On "ok" the price leaves the props held and a prop bought joins them, then
/// the callback gets the sid and count; another reply is shown as an alert.
/// </summary>
public class BuyGoodsFPort : BaseFPort
{
    private int sid;
    private int num;
    private CallBack<int, int> callback;

    public void buyGoods(int sid, int num, CallBack<int, int> callback)
    {
        this.sid = sid;
        this.num = num;
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/shop_port/buy_goods");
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
            Goods goods = new Goods(sid);
            StorageManagerment.Instance.addProp(goods.getCostToolSid(), -goods.getCostPrice() * num);
            PrizeSample prize = goods.getPrize();
            if (prize.type == (int)Goods.TYPE.PROP)
            {
                StorageManagerment.Instance.addProp(prize.pSid, prize.num * num);
            }
            callback(sid, num);
        });
    }
}
