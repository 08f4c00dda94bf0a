/// <summary>
/// Fetches a shop's goods: the reply's value, [{sid,discount,bought}...], goes to ShopManagerment,
/// then the callback runs.
/// </summary>
public class InitShopFPort : BaseFPort
{
    private int shopType;
    private CallBack callback;

    public void access(int shopType, CallBack callback)
    {
        this.shopType = shopType;
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/shop_port/get_shop");
        message.addValue("type", new ErlInt(shopType));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        CheckValue(message, list =>
        {
            ShopManagerment.Instance.updateShop(shopType, list);
            callback();
        });
    }
}
