/*
 * Draws one slot of a tournament bracket from a DreamlandGroupInfo. init stores the slot data and
 * the parent window, then updateUI sets the info, watch/guess and history buttons in that order:
 * the history step can hide the watch button that the guess step turned on. setLine is called on
 * its own to size and hide the connector lines, then tints them by win state. Clicks from all
 * three buttons go through btnClickEvent, which opens the player dialog or asks the parent window
 * to show this match. A RenderView made for a champion's card is kept and destroyed with this
 * object.
 */
using UnityEngine;

public class DreamlandRolePoint : MonoBase {

	public ButtonBase btnShow;
	public ButtonBase btnHistory;
	public ButtonBase btnInfo;
	public GameObject guessObj;
	public UILabel labelName;
	public UILabel labelServer;
	public UISprite spriteVip;

	public UISprite leftLine_H;
	public UISprite leftLine_S;

	public UISprite rightLine_H;
	public UISprite rightLine_S;

	public UISprite spriteLight;
	public GameObject bgObj;

	public GameObject championObj;
	public GameObject renderViewPerfab;
	public UITexture championTex;


	private DreamlandGroupInfo info;
	private bool isFinals;

	private DreamlandWindow fatherWind;

	private RenderView renderView;

	/// <summary>
	/// Sprite names for the connector lines: LINE_LIGHT when info reports a win, LINE_DARK
	/// otherwise (see setLineColor).
	/// </summary>
	private const string LINE_LIGHT = "line_Arena_1";

	private const string LINE_DARK = "line_Arena_2";

	/// <summary>
	/// All three buttons get the same handler, which tells them apart by GameObject name, so the
	/// three buttons need distinct names; setLine reads info and so needs init to have run first.
	/// </summary>
	public void init(bool isfinals,DreamlandGroupInfo info,DreamlandWindow _fatherWind){
		this.info = info;
		isFinals = isfinals;
		fatherWind = _fatherWind;
		updateUI ();

		btnShow.fatherWindow = fatherWind;
		btnHistory.fatherWindow = fatherWind;
		btnInfo.fatherWindow = fatherWind;

		btnShow.onClickEvent = btnClickEvent;
		btnHistory.onClickEvent = btnClickEvent;
		btnInfo.onClickEvent = btnClickEvent;

	}


	private void updateUI(){

		updateBtnInfo ();
		updateGuessBtn ();
		updateHistoryBtn ();

	}

	/// <summary>
	/// Slots below firstMatchIndex (4 in finals, 32 in group stage) get no watch button;
	/// updateBtnInfo gives them the info button. From that index up, a slot not yet replayed shows
	/// the watch button, plus the guess marker when guessing or isCanJiaZhu for the manager's guess
	/// UID is open. Example: group index 31 shows no watch button, index 32 does.
	/// </summary>
	private void updateGuessBtn(){
		btnShow.gameObject.SetActive (false);
		guessObj.SetActive (false);
		DreamlandManager DM = DreamlandManager.Instance;
		int firstMatchIndex = isFinals ? 4 : 32;
		if ( info.index >= firstMatchIndex && !info.isReplay()) {
			btnShow.gameObject.SetActive (true);
			if(info.isCanGuess () || info.isCanJiaZhu(DM.getGuessUID())){
				guessObj.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Runs after updateGuessBtn: on a match slot whose match has ended, the history button
	/// replaces the watch button.
	/// </summary>
	private void updateHistoryBtn(){
		btnHistory.gameObject.SetActive (false);
		int firstMatchIndex = isFinals ? 4 : 32;
		if ( info.index >= firstMatchIndex && info.isEndMatch() ) {
			btnShow.gameObject.SetActive (false);
			btnHistory.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Labels are cleared first so an empty slot never keeps an earlier name. A slot counts as
	/// champion by round, 2 in finals or 5 in group stage. Example: a group slot with
	/// getGroupRound() 5 shows the info button even at index 40, moved down to y -85, with
	/// championObj on.
	/// </summary>
	private void updateBtnInfo(){
		btnInfo.gameObject.SetActive(false);
		labelName.text = string.Empty;
		labelServer.text = string.Empty;
		int firstMatchIndex = isFinals ? 4 : 32;
		int groupFinalsRound = isFinals ? info.getFinalsRound() : info.getGroupRound();
		bool isChampion = (groupFinalsRound == (isFinals ? 2 : 5));
		if(info.index < firstMatchIndex || isChampion){
			btnInfo.gameObject.SetActive(true);
			btnInfo.transform.localPosition = isChampion ? new Vector3(0f,-85f,0f) : Vector3.zero;
			championObj.SetActive(isChampion);
			if(info.isHaveUser()){
				labelName.text = info.userName;
				labelServer.text = info.serverName;
				// Red marks the local player's own slot, green any other player.
				spriteLight.color = info.isMe() ? Color.red : Color.green;
			
				// Only a champion with a show card gets a card model; its skin is forced on with
				// overTime -1. Every other occupied slot, champion or not, loads the noRole
				// texture into championTex.
				if(isChampion && info.showCard != null){
					Card showCard = CardManagerment.Instance.createCard(info.showCard.sid,info.showCard.dressSid ,info.showCard.evoLevel,info.showCard.surLevel);
					if(showCard != null){
						if(info.showCard.getSkinSid() > 0){
							Skin skin = new Skin(info.showCard.getSkinSid());
							skin.overTime = -1;
							skin.isPutOn = true;
							showCard.setSkin(skin);
						}
						// Created once and reused on later refreshes; it is parented under the
						// shared RenderViewRoot, not under this object.
						if(renderView == null){
							renderView = NGUITools.AddChild(UiManager.Instance.RenderViewRoot,renderViewPerfab).GetComponent<RenderView>();
						
							// Moved far from the visible UI; the card reaches the screen through
							// championTex passed to init below.
							renderView.transform.localPosition = new Vector3(-1111111f,1111111f,0);
							renderView.transform.localScale = Vector3.one;
						}
						renderView.init(showCard,championTex);
					}
					
				}else{
					ResourcesManager.Instance.LoadAssetBundleTexture("texture/backGround/noRole",championTex);
				}
			}else{
				// An empty champion slot hides the info button and shows noRole; any other empty
				// slot keeps the button active with blank labels.
				if(isChampion){
					btnInfo.gameObject.SetActive(false);
					ResourcesManager.Instance.LoadAssetBundleTexture("texture/backGround/noRole",championTex);
				}else{
					labelName.text = string.Empty;
					labelServer.text = string.Empty;
					spriteLight.color = info.isMe() ? Color.red : Color.green;
				}
			}
		}
	}

	/// <summary>
	/// While the parent window is waiting, every click is dropped. The info path sends a request
	/// and opens PvpPlayerWindow in its callback, copying info.uid into the result; the other paths
	/// release the UI mask themselves.
	/// </summary>
	public void btnClickEvent(GameObject obj){
		if (fatherWind.isWait) {
			MaskWindow.UnlockUI();
				return;
		}
		if (obj.name == btnInfo.name) {
			if(info == null || !info.isHaveUser()){
				MaskWindow.UnlockUI();
				return;
			}
			FPortManager.Instance.getFPort<DreamlandFport>().getPlayerInfo(info.uid,
				(PvpOppInfo oppInfo)=>{
					UiManager.Instance.openDialogWindow<PvpPlayerWindow>((wind)=>{
						oppInfo.uid = info.uid;
						wind.initInfoFromCampJob(18,oppInfo,null);
					});
				});
		
		} else if (obj.name == btnShow.name || obj.name == btnHistory.name) {
			// Parent points for sides 0 and 1; when neither holds a user there is nothing to show.
			DreamlandGroupInfo leftPoint = info.getFatherPoint(0);
			DreamlandGroupInfo rightPoint = info.getFatherPoint(1);
			if(info == null || (!leftPoint.isHaveUser() && !rightPoint.isHaveUser()) ){
				MaskWindow.UnlockUI();
				return;
			}
			if(fatherWind != null){
				fatherWind.setPointShow(info);
				MaskWindow.UnlockUI();
			}else{
				MaskWindow.UnlockUI();
			}

		}else{
			MaskWindow.UnlockUI();
		}

	}

	/// <summary>
	/// isLeft true draws the right-hand pair, false the left-hand pair. The horizontal segment is
	/// 160 wide; the vertical one starts at its end, is yLen long, and is rotated -90 when iszheng,
	/// otherwise 90. Group slots (group not 5) hide the vertical at round 4 and both at round 5;
	/// finals slots do the same at rounds 1 and 2. Example: a finals slot at round 2 shows no line.
	/// </summary>
	public void setLine(bool isLeft,bool iszheng,float yLen){
		float xLen = 160f;
		if (isLeft) {
			rightLine_H.width = (int)xLen;
			rightLine_S.transform.localPosition = new Vector3 (xLen, 0f, 0f);
			rightLine_S.width = (int)yLen;
			rightLine_S.transform.localRotation = Quaternion.Euler(new Vector3(0f,0f, iszheng ? -90 : 90));
			if (info.group != 5) {
				if (info.getGroupRound() == 4) {
					rightLine_S.gameObject.SetActive(false);
				} else if (info.getGroupRound() == 5) {
					rightLine_H.gameObject.SetActive(false);
					rightLine_S.gameObject.SetActive(false);
				}
			} else {
				if (info.getFinalsRound() == 1) {
					rightLine_S.gameObject.SetActive(false);
				} else if (info.getFinalsRound() == 2) {
					rightLine_H.gameObject.SetActive(false);
					rightLine_S.gameObject.SetActive(false);
				}
			}
		} else {
			leftLine_H.width = (int)xLen;
			leftLine_S.transform.localPosition = new Vector3 (xLen, 0f, 0f);
			leftLine_S.width = (int)yLen;
			leftLine_S.transform.localRotation = Quaternion.Euler(new Vector3(0f,0f, iszheng ? -90 : 90));
			if (info.group != 5) {
				if (info.getGroupRound() == 4) {
					leftLine_S.gameObject.SetActive(false);
				} else if (info.getGroupRound() == 5) {
					leftLine_H.gameObject.SetActive(false);
					leftLine_S.gameObject.SetActive(false);
				}
			} else {
				if (info.getFinalsRound() == 1) {
					leftLine_S.gameObject.SetActive(false);
				} else if (info.getFinalsRound() == 2) {
					leftLine_H.gameObject.SetActive(false);
					leftLine_S.gameObject.SetActive(false);
				}
			}
		}
		setLineColor ();
	}

	/// <summary>
	/// Tints all four segments together, whichever side setLine drew: a winner gets LINE_LIGHT in
	/// red for the local player or green for others, otherwise LINE_DARK in black.
	/// </summary>
	private void setLineColor(){
		if (info.isWin ()) {
			leftLine_H.spriteName = LINE_LIGHT;
			leftLine_S.spriteName = LINE_LIGHT;
			rightLine_H.spriteName = LINE_LIGHT;
			rightLine_S.spriteName = LINE_LIGHT;
			if(info.isMe()){
				leftLine_H.color = Color.red;
				leftLine_S.color = Color.red;
				rightLine_H.color = Color.red;
				rightLine_S.color = Color.red;
			}else{
				leftLine_H.color = Color.green;
				leftLine_S.color = Color.green;
				rightLine_H.color = Color.green;
				rightLine_S.color = Color.green;
			}
		} else {
			leftLine_H.spriteName = LINE_DARK;
			leftLine_S.spriteName = LINE_DARK;
			rightLine_H.spriteName = LINE_DARK;
			rightLine_S.spriteName = LINE_DARK;
			leftLine_H.color = Color.black;
			leftLine_S.color = Color.black;
			rightLine_H.color = Color.black;
			rightLine_S.color = Color.black;
		}
	}
	

	/// <summary>
	/// renderView lives under RenderViewRoot, not under this object, so it has to be destroyed
	/// explicitly.
	/// </summary>
	private void OnDestroy(){
		if (renderView != null) {
			Destroy(renderView.gameObject);
			renderView = null;
		}
	}
}
