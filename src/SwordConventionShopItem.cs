/*
 * Shows one shop exchange and runs its purchase. Init builds the goods view once, turns the
 * exchange sample into a prize and calls Refresh, which fills the labels and records the price. A
 * click turns that price and the held currency into a buy limit for BuyWindow. Buy confirms and
 * sends the exchange, then refreshes the parent shop window.
 */
using UnityEngine;

public class SwordConventionShopItem : ButtonBase
{
    public GameObject _goodsViewPrefab;
    public GameObject _goodsViewRoot;
    public UITexture _costIcon;
    public UILabel _priceLabel;
    public UILabel _nameLabel;
    public UILabel _countLabel;
    public UISprite _mask;
    public UILabel _buyLabel;

    private Exchange _goods;
    private ExchangeSample _exchangeSample;

    private PrizeSample _prizeItem;
    private GoodsView _goodsView;
    private int _costCount = 0;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="goods"></param>
    public void Init(Exchange goods)
    {
        InitGoodsView();

        _goods = goods;
        if (_goods == null)
        {
            // A null exchange keeps whatever the item showed before.
            return;
        }

        _exchangeSample = goods.getExchangeSample();
        _prizeItem = new PrizeSample(_exchangeSample.type, _exchangeSample.exchangeSid, _exchangeSample.num);

        Refresh();
    }

    public override void DoClickEvent()
    {
        base.DoClickEvent();
        int currencyHeld = SwordConventionManagement.Instance.CurrencyNum;
        // Before Refresh has run the price is 0, so a click only unlocks the UI. The same happens
        // for any item priced at 0 or less.
        if (_costCount <= 0)
        {
            MaskWindow.UnlockUI();
            return;
        }
        // Example: holding 250 with a price of 60 and 3 left gives min(4, 3) = 3.
        int buyMaxNum = Mathf.Min(currencyHeld / _costCount, _goods.getLastNum());
        if (buyMaxNum < 1)
        {
            MessageWindow.ShowAlert(Language("SwordConventionShop04"));
            return;
        }

        UiManager.Instance.openDialogWindow<BuyWindow>(win =>
        {
            win.init(_goods, buyMaxNum, 1, buyMaxNum, 1, 0, Buy);
        });
    }

    private void Refresh()
    {
        int maxCount = _goods.getExchangeSample().Times;
        // A positive Times marks a limited item, shown as remaining/total in green while some
        // remain and in red at zero. Otherwise an unlimited text is shown.
        if (maxCount > 0)
        {
            int remain = _goods.getLastNum();
            _countLabel.text = Language("s02803") + (remain > 0 ? "[33A70E]" : "[FF0000]") + remain + "[-]/" + maxCount;
        }
        else
        {
            _countLabel.text = Language("s02802");
        }

        // The sold-out mask shows only when Times is not 0 and nothing is left.
        if (maxCount != 0 && _goods.getLastNum() <= 0)
        {
            _mask.gameObject.SetActive(true);
            _buyLabel.gameObject.SetActive(true);
        }
        else
        {
            _mask.gameObject.SetActive(false);
            _buyLabel.gameObject.SetActive(false);
        }

        _goodsView.init(_prizeItem);
        _nameLabel.text = _prizeItem.getPrizeName();
        // The price is the first entry of the first condition. It turns red when the held currency
        // is lower.
        _costCount = _exchangeSample.conditions[0][0].num;
        var haveCount = SwordConventionManagement.Instance.CurrencyNum;
        _priceLabel.text = (haveCount < _costCount ? "[FF0000]" : string.Empty) + _costCount;
        ResourcesManager.Instance.LoadAssetBundleTexture(SwordConventionManagement.Instance.Currency.getIconPath(), _costIcon);
    }

    private void InitGoodsView()
    {
        if (_goodsView == null)
        {
            _goodsView = NGUITools.AddChild(_goodsViewRoot, _goodsViewPrefab).GetComponent<GoodsView>();
            _goodsView.iconTypes = -1;
            _goodsView.closeBoxCollider();
        }
    }

    private void Buy(MessageHandle msg)
    {
        // Cancelling BuyWindow ends here. Otherwise msg.msgNum is the chosen count sent with the
        // exchange.
        if (msg.msgEvent == msg_event.dialogCancel)
        {
            return;
        }

        MessageWindow.ShowConfirm(Language("SwordConventionShop01", _prizeItem.getPrizeName()), ms =>
        {
            if (ms.msgEvent == MessageBoxConst.yes)
            {
                ExchangeFPort port = FPortManager.Instance.getFPort("ExchangeFPort") as ExchangeFPort;
                port.exchange(_goods.sid, msg.msgNum, () =>
                {
                    UiManager.Instance.createMessageLintWindow(Language("OSR15"));
                    if (fatherWindow is SwordConventionShopWindow)
                    {
                        (fatherWindow as SwordConventionShopWindow).Refresh();
                    }
                });
            }
        });
    }
}
