using UnityEngine;

/// <summary>
/// A count picker: the count between min and max by step, and its total price. OK hands the count
/// back in msgNum with GAMEBOX_MSG_EVENT_ONE, close the cancel event; msg.type is the caller's kind.
/// </summary>
public class BuyWindow : WindowBase
{
    public UILabel numLabel;
    public UILabel priceLabel;
    private object item;
    private int max;
    private int min;
    private int step;
    private CallBackMsg callback;
    private MessageHandle msg = new MessageHandle();

    public void init(object item, int max, int min, int now, int step, int kind, CallBackMsg callback)
    {
        this.item = item;
        this.max = max;
        this.min = min;
        this.step = step;
        this.callback = callback;
        msg.type = kind;
        setNum(now);
        showStruct(item as BuyStruct);
    }

    private void setNum(int num)
    {
        msg.msgNum = Mathf.Clamp(num, min, max);
        numLabel.text = msg.msgNum.ToString();
        priceLabel.text = getPrice(msg.msgNum).ToString();
    }

    /// <summary>
    /// The total of that many: a goods costs its price each, an exchange its first cost, a BuyStruct
    /// its prices in turn.
    /// </summary>
    private int getPrice(int num)
    {
        if (item is Exchange) return (item as Exchange).getExchangeSample().conditions[0][0].num * num;
        if (item is BuyStruct) return (item as BuyStruct).getPrice(num);
        return (item as Goods).getCostPrice() * num;
    }

    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        if (gameObj.name == "add" || gameObj.name == "reduce")
        {
            setNum(msg.msgNum + (gameObj.name == "add" ? step : -step));
            MaskWindow.UnlockUI();
            return;
        }
        msg.msgEvent = gameObj.name == "buttonOk" ? MessageHandle.GAMEBOX_MSG_EVENT_ONE : msg_event.dialogCancel;
        finishWindow();
        callback(msg);
    }

    // TeamFB: a count of something that is no goods: its icon, the unit it is paid in (a prize
    // type, TYPE2 RMB) and the price of each one in turn.
    public UITexture icon;
    public UITexture unitIcon;

    public class BuyStruct
    {
        public const int TYPE2 = 2;
        public string iconId;
        public int unitType;
        public int[] unitPrices;

        /// <summary>
        /// The first count prices together.
        /// </summary>
        public int getPrice(int count)
        {
            int price = 0;
            for (int i = 0; i < count; i++)
            {
                price += unitPrices[i];
            }
            return price;
        }
    }

    private void showStruct(BuyStruct buyStruct)
    {
        if (buyStruct != null)
        {
            ResourcesManager.Instance.LoadAssetBundleTexture(buyStruct.iconId, icon);
            ResourcesManager.Instance.LoadAssetBundleTexture(new PrizeSample(buyStruct.unitType, 0, 0).getIconPath(), unitIcon);
        }
    }
}
