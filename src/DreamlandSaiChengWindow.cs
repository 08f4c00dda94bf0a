/*
 * Schedule window for the mass match stage: begin titles it with the preliminary group, fetches
 * all schedules, then opens the tab for the current round. Tabs named "1" to "3" set type, and
 * updateUI shows saiChengInfo[type-1], or an empty list when that round has no data.
 */
using UnityEngine;

public class DreamlandSaiChengWindow : WindowBase {

	public TapContentBase tapContent;
	public DreamlandSaiChengContent content;
	public UILabel title;
	private SaiChengInfo[][] saiChengInfo;
	private int type = 1;

	protected override void begin ()
	{
		base.begin ();
		title.text = Language ("dreamland_28", DreamlandManager.Instance.getMassInfo().yuXuanGroup);
		FPortManager.Instance.getFPort<DreamlandFport>().getMassMatchSaicheng( delegate(SaiChengInfo[][] info) {
			saiChengInfo = info;
			updataTapBtn(DreamlandManager.Instance.getMassInfo().round);
		});

	}
	public void updataTapBtn(int _type){
		type = _type;
		// Tab buttons are indexed from 0, so round 1 selects tapButtonList[0].
		tapContent.changeTapPage(tapContent.tapButtonList[type-1]);
	}

	public override void buttonEventBase (GameObject gameObj)
	{
		base.buttonEventBase (gameObj);
		if (gameObj.name == "close") {
			finishWindow();
		}
	}
	public override void tapButtonEventBase (GameObject gameObj, bool enable)
	{
		base.tapButtonEventBase (gameObj, enable);
		// Deselect events only release the UI mask.
		if (!enable) {
			MaskWindow.UnlockUI();
			return;
		}
		if (gameObj.name == "1") {
			type = 1;
		}
		if (gameObj.name == "2") {
			type = 2;
		}
		if (gameObj.name == "3") {
			type = 3;
		}
		updateUI ();
	}
	
	public void updateUI(){
		if (type - 1 < saiChengInfo.Length) {
			// Counts back fightNum rows from the end: 16 rows with fightNum 4 opens at row 12;
			// setData clamps any result outside the list.
			int startIndex = saiChengInfo[type-1].Length - DreamlandManager.Instance.getMassInfo().fightNum;
			content.setData (saiChengInfo[type-1],startIndex);
		} else {
			content.setData (null);
		}
		MaskWindow.UnlockUI ();
	}
}
