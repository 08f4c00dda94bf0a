using System.Linq;

/// <summary>
/// Buys attempts. The reply is how many were bought; their prices leave the player's RMB.
/// </summary>
public class TeamFBBuyTimesFPort : BaseFPort
{
    private CallBack<int> callback;

    public void buyNum(CallBack<int> callback, int num)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/teamfb_port/buy_times");
        message.addValue("num", new ErlInt(num));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        int bought = StringKit.toInt((message.getValue("value") as ErlType).getValueString());
        UserManager.Instance.self.rmb -= TeamFBConfigManager.Instance.getPricesByBuyed().Take(bought).Sum();
        callback(bought);
    }
}
