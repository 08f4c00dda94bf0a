/*
 * Scrolling list of schedule rows: setData stores the array and reloads from a clamped start
 * index, initButton creates a row from itemPrefab for each empty slot, and updateItem hands each
 * row its entry and the parent window.
 */
using UnityEngine;

public class DreamlandSaiChengContent : dynamicContent {

	public GameObject itemPrefab;
	
	private SaiChengInfo[] saichengInfo;

	
	public void setData(SaiChengInfo[] _infoArray,int index = 0){
		saichengInfo = _infoArray;
		// A null array empties the list instead of reloading.
		if (saichengInfo == null) {
			cleanAll();
			return;
		}
		reLoad (saichengInfo.Length, Mathf.Clamp (index, 0, saichengInfo.Length - 1));
	}
	
	public override void updateItem (GameObject item, int index)
	{
		base.updateItem (item, index);
		DreamlandSaiChengItem saiChengItem = item.GetComponent<DreamlandSaiChengItem>();
		saiChengItem.init(saichengInfo[index],fatherWindow);

	}
	
	public override void initButton (int i)
	{
		if (nodeList [i] == null) {
			nodeList[i] = NGUITools.AddChild(gameObject,itemPrefab);
		}
	}
	

}
