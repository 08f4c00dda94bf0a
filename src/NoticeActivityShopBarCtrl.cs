using System;

/// <summary>
/// A goods row of a consume rebate page: what to consume, how far the player has come, the prize.
/// </summary>
public class NoticeActivityShopBarCtrl : MonoBase
{
    public UILabel des;
    public GoodsView goods;

    public void updateItem(NoticeActiveGoods item, NoticeSample sample)
    {
        int consumed = NoticeActiveManagerment.Instance.getActiveInfoBySid(sample.sid).consumed;
        des.text = Language("ConsumeRebate_01", item.need, Math.Min(consumed, item.need));
        goods.init(item.prize);
    }
}
