/*
 * Shows a two-tab shop window whose cost slot displays the currency prop for the active shop and
 * how many the player holds. On start it selects the tab stored in shopType and refreshes that
 * display. Pressing an enabled tab sets shopType, fills the content for that shop and refreshes
 * again.
 */
using UnityEngine;

public class DreamlandShopWindow : WindowBase {
	public const int CONST_SHOP_1 = 0;
	public const int CONST_SHOP_2 = 1;
	public DreamlandShopContent content;
	public TapContentBase tapContent;
	public GameObject costPoint;
	public GameObject goodsViewPrefab;
	public UILabel num;
	int shopType;
	GoodsView view;
	protected override void begin ()
	{
		base.begin ();
        updataTap(shopType);
        updateUI();
	}

    public void updataTap(int _type)
    {
        shopType = _type;
        // shopType indexes tapButtonList, so it must be 0 or 1.
        tapContent.changeTapPage(tapContent.tapButtonList[shopType]);
    }
    public void updateUI()
    {
        // The GoodsView is created only once and reused; later refreshes clean and re-init it.
        if (view == null)
        {
            view = NGUITools.AddChild(costPoint, goodsViewPrefab).GetComponent<GoodsView>();
            view.iconTypes = -2;
            view.transform.localScale = new Vector3(0.3f, 0.3f, 1);
            view.fatherWindow = this;
        }
        // Shop 0 uses huanjingbiSid; any other value uses yuanShenJuanSid.
        PrizeSample currency = new PrizeSample((int)Goods.TYPE.PROP, (shopType == CONST_SHOP_1 ? (DreamlandConfigManager.Instance.huanjingbiSid) : DreamlandConfigManager.Instance.yuanShenJuanSid), 1);
        view.clean();
        view.init(currency);
        // For example, holding 5 shows "x5".
        num.text = "x" +StorageManagerment.Instance.getPropNum(currency.pSid).ToString();
    }
    public override void tapButtonEventBase(GameObject gameObj, bool enable)
    {
        base.tapButtonEventBase(gameObj, enable);
        // A disabled tab only unlocks the UI and skips the refresh.
        if (!enable) 
        {
            MaskWindow.UnlockUI();
            return;
        }
        if (gameObj.name == "buttonHuanJingBi")
        {
            shopType = CONST_SHOP_1;
            content.initHuanJingBi();
            updateUI();
        }
        else if (gameObj.name == "buttonYuanShen")
        {
            shopType = CONST_SHOP_2;
            content.initYuanShen();
            updateUI();
        }
    }
	public override void buttonEventBase (GameObject gameObj)
	{
		base.buttonEventBase (gameObj);
		if (gameObj.name == "close") {
			finishWindow();
		}
	}
}
