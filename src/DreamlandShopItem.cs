/*
 * One shop row: init binds the goods and a buy callback to the button, then updateUI draws the
 * icon view (created once), the cost built from the goods' cost type, item and price, the name and
 * the purchase limit. buyCallBack adds the bought count, redraws this row and the parent window,
 * and shows a message with the amount received.
 */
using UnityEngine;

public class DreamlandShopItem : MonoBase {

	public GameObject goodsPoint;
	public GameObject goodsViewPrefab;
	
	public UITexture costIcon;
	public UILabel costNum;
	public UILabel goodsName;
	public UILabel limit;
	public ButtonGoods buttonScale;

	private Goods goods;
	private GoodsView view;
	
	private WindowBase fatherWin;


	public void init(Goods _goods,WindowBase _window){
		fatherWin = _window;
		goods = _goods;
		buttonScale.fatherWindow = _window;
		buttonScale.goods = _goods;
		buttonScale.callback = (msg)=>{
			// Only the confirm event buys, with msgNum as the quantity; any other event just
			// releases the UI.
			if(msg.msgEvent == MessageHandle.GAMEBOX_MSG_EVENT_ONE){
				FPortManager.Instance.getFPort<BuyGoodsFPort>().buyGoods(goods.sid,msg.msgNum,buyCallBack);
			}else{
				MaskWindow.UnlockUI();
			}
		};
		updateUI ();
	}
	
	
	
	private void updateUI(){

		if (view == null) {
			view =  NGUITools.AddChild(goodsPoint,goodsViewPrefab).GetComponent<GoodsView>();

		}
		view.clean ();
		view.iconTypes = -1;
		view.init (goods);
		view.fatherWindow = fatherWin;
		PrizeSample prize = new PrizeSample (goods.getCostType (), goods.getCostToolSid (), goods.getCostPrice ());
		ResourcesManager.Instance.LoadAssetBundleTexture (prize.getIconPath (), costIcon);
		costNum.text = prize.num.ToString();

		goodsName.text = goods.getName ();
		// A max count of 0 shows s02802 and never disables the button; otherwise remaining = max -
		// bought, e.g. max 5 with 5 bought shows 0/5 and disables it.
		if (goods.getGoodsMaxBuyCount () == 0) {
			limit.text = Language ("s02802");
		} else {
			int remaining = goods.getGoodsMaxBuyCount () - goods.getNowBuyNum ();
			limit.text = Language("s02803")+remaining+"/"+goods.getGoodsMaxBuyCount ();
			buttonScale.disableButton(remaining <= 0 );
		}

	}
	
	private void buyCallBack(int sid,int num){
		goods.nowBuyNum += num;
		updateUI ();

		(fatherWin as DreamlandShopWindow).updateUI ();
		// The shown amount is the quantity bought times the per-purchase count, e.g. 3 of a
		// 10-pack shows 30.
		UiManager.Instance.openDialogWindow<MessageWindow>((win)=>{win.initWindow(1,LanguageConfigManager.Instance.getLanguage("s0040"), null, LanguageConfigManager.Instance.getLanguage("s0056",goods.getName(),(num*goods.getGoodsShowNum()).ToString()),null);});
	}
	

}
