/*
 * Shows the sword convention currency and the shop list. Refresh rebuilds both when the window
 * opens and again whenever a shop item finishes a purchase.
 */
using UnityEngine;

public class SwordConventionShopWindow : WindowBase
{
    public UILabel _currencyValueLabel;
    public SwordConventionShopContent _shopContent;

    private CallBack _onFinishWindow;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(CallBack onFinishWindow)
    {
        // Optional callback run after the window closes through its close button.
        _onFinishWindow = onFinishWindow;
    }

    protected override void begin()
    {
        base.begin();
        Refresh();
        // The UI is unlocked only after the list has been filled.
        MaskWindow.UnlockUI();
    }

    //按钮响应函数
    public override void buttonEventBase(GameObject gameObj)
    {
        switch (gameObj.name)
        {
            case "close":
                finishWindow();
                if (_onFinishWindow != null)
                {
                    _onFinishWindow();
                }
                break;
        }
    }

    public void Refresh()
    {
        _currencyValueLabel.text = Language("SwordConventionShop02", SwordConventionManagement.Instance.CurrencyNum);
        _shopContent.Init(ExchangeManagerment.Instance.getMartialFamExchanges(118).ToArray());
    }
}
