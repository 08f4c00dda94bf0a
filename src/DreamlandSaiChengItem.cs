/*
 * Fills one schedule row from a SaiChengInfo: a title with the match number, both players' names
 * and servers, a winner mark and a replay button. "-1" as a name or server marks an absent side:
 * the name shows the supreme34 text and the server stays blank.
 */
using UnityEngine;

public class DreamlandSaiChengItem : MonoBase {

	public UILabel title;
	
	public ButtonBase historyBtn;
	
	public UILabel left_name;
	public UILabel left_Server;
	public UISprite leftVip;
	
	public UILabel right_name;
	public UILabel right_Server;
	public UISprite rightVip;

	public UISprite win;

	private SaiChengInfo info;

	private WindowBase fatherWin;

	public void init(SaiChengInfo info,WindowBase wind){
		this.info = info;
		fatherWin = wind;
		updateUI ();
	}
	
	
	private void updateUI(){
		if (info == null) {
			return;
		}

		title.text = Language ("dreamland_24",info.changci);
		left_name.text = info.leftName == "-1" ? Language("supreme34") : info.leftName;
		left_Server.text = info.leftServer == "-1" ? string.Empty : info.leftServer;
		right_name.text = info.rightName == "-1" ? Language("supreme34") : info.rightName;
		right_Server.text = info.rightServer == "-1" ? string.Empty : info.rightServer;
		// Both players present with no replay UID hides the mark and the button. Otherwise the
		// mark sits left (x -221) when the left UID won or the right side is empty, else right (x
		// 221), and history shows only when a replay UID exists.
		if (string.IsNullOrEmpty (info.replayUID) && info.leftName != "-1" && info.rightName != "-1") {
			historyBtn.gameObject.SetActive(false);
			win.gameObject.SetActive(false);
		} else {
			historyBtn.gameObject.SetActive(!string.IsNullOrEmpty (info.replayUID));
			win.gameObject.SetActive(true);
			win.transform.localPosition = info.winnerUID == info.left_Uid || info.rightName == "-1" ? new Vector3 (-221f, 66f, 0f) : new Vector3 (221f, 66f, 0f);
		}
		historyBtn.fatherWindow = fatherWin;
		// Closes the parent window first; a one-shot callback on its destruction enters battle and
		// fetches the report for replayUID, unlocking the UI when it arrives.
		historyBtn.onClickEvent = (obj)=>{
			fatherWin.finishWindow();
			EventDelegate.Add(fatherWin.onDestroy,
			                  ()=>{FuBenIntoFPort.intoBattle(0,()=>{ FPortManager.Instance.getFPort<DreamlandFport>().getReport(info.replayUID,()=>{ MaskWindow.UnlockUI();});}   );}, true);
		};
	}
	
	
}
