using System.Collections;

/// <summary>
/// The tournament shops' goods as the last InitShopFPort reply of each left them.
/// </summary>
public class ShopManagerment
{
    private DreamlandShop dreamlandShop;
    private ArrayList yuanShenGoods;

    public static ShopManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<ShopManagerment>(); }
    }

    /// <summary>
    /// A shop's reply, [{sid,discount,bought}...]: shop 26 through DreamlandShop, shop 27 in the
    /// reply's order; each keeps the goods of its own type that the player may see.
    /// </summary>
    public void updateShop(int shopType, ErlArray list)
    {
        int[] sids = new int[list.Value.Length];
        for (int i = 0; i < sids.Length; i++)
        {
            sids[i] = StringKit.toInt((list.Value[i] as ErlArray).Value[0].getValueString());
        }
        if (shopType == 26)
        {
            dreamlandShop = new DreamlandShop();
            dreamlandShop.initAllGoods(sids);
            dreamlandShop.updateGoods(list);
            return;
        }
        yuanShenGoods = new ArrayList();
        for (int i = 0; i < sids.Length; i++)
        {
            Goods goods = new Goods(sids[i]);
            if (goods.isShow() && goods.getGoodsShopType() == 27)
            {
                goods.nowBuyNum = StringKit.toInt((list.Value[i] as ErlArray).Value[2].getValueString());
                goods.index = i + 1;
                yuanShenGoods.Add(goods);
            }
        }
    }

    public ArrayList getAllDreamlandShopGoods()
    {
        return dreamlandShop == null ? null : dreamlandShop.getShowList();
    }

    public ArrayList getAllDreamlandYuanShenShopGoods()
    {
        return yuanShenGoods;
    }
}
