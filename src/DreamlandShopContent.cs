/*
 * One scrolling list shared by two shops: initHuanJingBi and initYuanShen request shop 26 or 27,
 * and their callbacks load the matching goods, set type to 1 or 2 and reload. updateItem picks
 * each row's goods from the list named by type, so type must match the latest reload.
 */
using UnityEngine;
using System.Collections;

public class DreamlandShopContent : dynamicContent {

	public GameObject itemPrefab;


	private ArrayList huanJingGoods;
	private ArrayList yuanShenGoods;

	private int type = 1;
	

	public void initHuanJingBi(){
		FPortManager.Instance.getFPort<InitShopFPort>().access(26,reloadHuanJingBiShop);
	}

	public void reloadHuanJingBiShop(){
		
		huanJingGoods = ShopManagerment.Instance.getAllDreamlandShopGoods();
		type = 1;

		// With no goods the list is left unchanged and this method does not release the UI mask.
		if (huanJingGoods == null) {
			return;
		}
		reLoad (huanJingGoods.Count);
		MaskWindow.UnlockUI ();
	}

	public void initYuanShen(){
		
		FPortManager.Instance.getFPort<InitShopFPort>().access(27,reloadYuanShenShop);
	}
	public void reloadYuanShenShop(){
		
		yuanShenGoods = ShopManagerment.Instance.getAllDreamlandYuanShenShopGoods();
		type = 2;

		if (yuanShenGoods == null) {
			return;
		}
		reLoad (yuanShenGoods.Count);
		MaskWindow.UnlockUI ();
	}

	public override void initButton (int i)
	{
		base.initButton (i);
		if (nodeList[i] == null) {
			nodeList[i] = NGUITools.AddChild(gameObject,itemPrefab);
		}
	}
	public override void updateItem (GameObject item, int index)
	{
		base.updateItem (item, index);
		DreamlandShopItem shopItem = item.GetComponent<DreamlandShopItem>();
		shopItem.init(type == 1 ? huanJingGoods[index] as Goods : yuanShenGoods[index] as Goods,fatherWindow);
	}
}
