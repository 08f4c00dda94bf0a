/*
 * Holds shop goods in the inherited space list, matched by sid throughout. initAllGoods keeps only
 * goods that are shown and of shop type 26. updateGoods marks which of them the server listed,
 * with discount, bought count and display order. getShowList rebuilds the list from the marked
 * goods on each call and sorts it with condition set 10.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DreamlandShop : MemorySpace{

	public DreamlandShop(){

	}

	public void initAllGoods(int[] ids){
		if (ids == null || ids.Length < 1) {
			return;
		}
		for (int i = 0; i < ids.Length; i++) {
			Goods goods = new Goods(ids[i]);
			if (goods.isShow () && goods.getGoodsShopType() == 26) {
				space.Add(goods);
			}

		}

	}
	private ArrayList showList;
	public ArrayList getShowList(){
		siftGoods ();
		return showList;
	}

	
	private void siftGoods ()
	{
		showList = new ArrayList ();
		for(int i=0;i<space.Count;i++){
			Goods goods = space[i] as Goods;
			if(goods.getIsShowInMytical ())
				showList.Add (space[i]);
		}
		showList = SortManagerment.Instance.shopSort (showList,SortConditionManagerment.Instance.getConditionsByKey (10));
	}

	public void removeGoods(Goods goods){
		space.Remove (goods);
		
	}
	
	public void updateGoodsBySid(int sid){
		for(int i=0;i<space.Count;i++){
			Goods goods = space[i] as Goods;
			// Marks every goods with this sid, not only the first.
			if(sid == goods.sid){
				goods.isBuy = 1;
			}
		}
	}
	public Goods getGoodsBySid(int sid){
		for(int i=0;i<space.Count;i++){
			Goods goods = space[i] as Goods;
			if(sid == goods.sid){
				return goods;
			}
		}
		return null;
	}
	
	public void updateGoods(ErlArray list){
		//清空已更新
		for(int i=0;i<space.Count;i++){
			Goods goods = space[i] as Goods;
			goods.isShowInMytical = false;
		}
		
		// Each server entry is read as [sid, discount, bought count]; index is its 1-based
		// position, e.g. the third entry gets index 3. Entries whose sid matches no goods are
		// skipped.
		for (int i = 0; i < list.Value.Length; i++) {
			ErlArray info = list.Value[i] as ErlArray;
			for(int j=0;j<space.Count;j++){
				Goods goods = space[j] as Goods;
				if(StringKit.toInt(info.Value[0].getValueString()) == goods.sid){
					goods.isShowInMytical = true;
					goods.isDiscount =  StringKit.toInt(info.Value[1].getValueString());
					goods.nowBuyNum = StringKit.toInt(info.Value[2].getValueString());
					goods.index = i + 1;
					break;
				}
			}
		}
	}
}
