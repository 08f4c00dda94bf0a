/*
 * Renders one unclaimed reward row inside OnlineAwardWindow and wires its claim button. The window
 * calls updateButton each second to enable the button once enough online time has passed. A claim
 * goes through OnlineAwardManager and then asks the window to rebuild its rows.
 */
using UnityEngine;

public class OnlineAwardItem : MonoBase
{
	public UILabel name;

	public GoodsView good;

	public UILabel descript;

	public UILabel awardTips;

	public ButtonBase get;

	private OnlineAwardWindow window;

	private OnlineAward onlineAward;

	/// <summary>
	/// Latches true when the required time is first reached, after which updateButton returns
	/// without touching the button.
	/// </summary>
	private bool isCanGet;

	public void init(OnlineAwardWindow window, OnlineAward onlineAward)
	{
		this.window = window;
		this.get.fatherWindow = window;
		this.get.onClickEvent = new CallBack<GameObject>(this.getAward);
		this.onlineAward = onlineAward;
		this.awardTips.text = onlineAward.getSample().getAwardTip();
		PrizeSample prize = onlineAward.getSample().getPrize();
		this.good.init(prize);
		this.good.fatherWindow = window;
		this.name.text = prize.getPrizeName();
		this.descript.text = onlineAward.getSample().getDescript();
		this.updateButton();
	}

	private void getAward(GameObject obj)
	{
		if (OnlineAwardManager.Instance.getOnlineTime() < this.onlineAward.getSample().getOnlineTime())
		{
			return;
		}
		MaskWindow.LockUI();
		OnlineAwardManager.Instance.getAward(this.onlineAward, delegate
		{
			// Rebuilding drops this row once the sid is recorded, because getNoGetOnlineAwards
			// skips claimed sids.
			this.window.updateContent();
			MaskWindow.UnlockUI();
		});
	}

	public void updateButton()
	{
		if (this.isCanGet)
		{
			return;
		}
		if (OnlineAwardManager.Instance.getOnlineTime() >= this.onlineAward.getSample().getOnlineTime())
		{
			this.isCanGet = true;
			this.get.disableButton(false);
		}
		else
		{
			this.get.disableButton(true);
		}
	}
}
