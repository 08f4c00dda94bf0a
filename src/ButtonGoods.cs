using UnityEngine;

/// <summary>
/// A goods' buy button: a click opens the count picker, up to what is left to buy and what the cost
/// prop held pays for (at least 1), and hands its answer to callback.
/// </summary>
public class ButtonGoods : ButtonBase
{
    public Goods goods;
    public CallBackMsg callback;

    public override void DoClickEvent()
    {
        int max = StorageManagerment.Instance.getPropNum(goods.getCostToolSid()) / goods.getCostPrice();
        if (goods.getGoodsMaxBuyCount() > 0)
        {
            max = Mathf.Min(max, goods.getGoodsMaxBuyCount() - goods.getNowBuyNum());
        }
        UiManager.Instance.openDialogWindow<BuyWindow>(win => win.init(goods, Mathf.Max(max, 1), 1, 1, 1, 0, callback));
    }
}
