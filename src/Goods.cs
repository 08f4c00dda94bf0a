/// <summary>
/// A shop's goods, its row in the goods table: sid|shop type|level to show it|cost type|cost sid|price|
/// max buys (0 no limit)|item type|item sid|count each. The shop's reply sets what was bought, the
/// discount and its place in the list.
/// </summary>
public class Goods
{
    public int sid;
    public int nowBuyNum;
    public int isDiscount;
    public int isBuy;
    public int index;
    public bool isShowInMytical;

    public Goods(int sid)
    {
        this.sid = sid;
    }

    private int col(int i)
    {
        return StringKit.toInt(GoodsSampleManager.Instance.getColStr(sid, i));
    }

    public int getGoodsShopType()
    {
        return col(1);
    }

    public bool isShow()
    {
        return UserManager.Instance.self.level >= col(2);
    }

    public int getCostType()
    {
        return col(3);
    }

    public int getCostToolSid()
    {
        return col(4);
    }

    public int getCostPrice()
    {
        return col(5);
    }

    public int getGoodsMaxBuyCount()
    {
        return col(6);
    }

    public int getGoodsShowNum()
    {
        return col(9);
    }

    public PrizeSample getPrize()
    {
        return new PrizeSample(col(7), col(8), col(9));
    }

    public string getName()
    {
        return getPrize().getPrizeName();
    }

    public int getNowBuyNum()
    {
        return nowBuyNum;
    }

    public bool getIsShowInMytical()
    {
        return isShowInMytical;
    }

    // The prize types of money, RMB and props
    public enum TYPE
    {
        COIN = 1,
        GEM = 2,
        PROP = 3,
    }
}
