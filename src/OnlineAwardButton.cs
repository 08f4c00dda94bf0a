/*
 * Displays one online-time reward as a tappable button. init fills the goods view from the award's
 * prize sample and compares the player's accumulated online time with the award's required time.
 * While the time is not reached it shows a countdown that a one-second timer refreshes through
 * updateTime, which releases the timer once the threshold is met; OnDestroy releases it as well.
 * getAward passes the claim to OnlineAwardManager with the UI locked.
 */
using System;
using UnityEngine;

public class OnlineAwardButton : MonoBase
{
	public GameObject get;

	public GoodsView good;

	public UILabel name;

	public UILabel leftTime;

	private Timer timer;

	private OnlineAward onlineAward;

	private WindowBase fatherWindow;

	public void init(WindowBase window, OnlineAward onlineAward)
	{
		this.fatherWindow = window;
		this.onlineAward = onlineAward;
		PrizeSample prize = onlineAward.getSample().getPrize();
		this.good.init(prize);
		this.good.icon.width = 120;
		this.good.icon.height = 120;
		string backSprite = this.good.backGround.spriteName;
		// Backgrounds whose sprite name starts with this prefix get the alternate board sprite,
		// and every other one gets the first board.
		if (backSprite.StartsWith("qualityIconBack1"))
		{
			this.good.backGround.spriteName = "onlneAwardBG2";
		}
		else
		{
			this.good.backGround.spriteName = "onlineAwardBG1";
		}
		// A count of one or less leaves the label empty, so only stacks show a number.
		if (prize.num > 1)
		{
			this.good.lblCount.text = prize.num.ToString();
		}
		else
		{
			this.good.lblCount.text = string.Empty;
		}
		this.name.text = prize.getPrizeName();
		int onlineTime = OnlineAwardManager.Instance.getOnlineTime();
		int neededTime = onlineAward.getSample().getOnlineTime();
		if (onlineTime >= neededTime)
		{
			this.get.SetActive(true);
			if (this.good.qualityEffectPoint != null)
			{
				this.good.qualityEffectPoint.SetActive(true);
			}
			this.leftTime.gameObject.SetActive(false);
		}
		else
		{
			this.get.SetActive(false);
			if (this.good.qualityEffectPoint != null)
			{
				this.good.qualityEffectPoint.SetActive(false);
			}
			this.leftTime.gameObject.SetActive(true);
			// Remaining seconds are turned into milliseconds: needed 600 and online 450 pass
			// 150000 to TimeKit.timeTransform.
			this.leftTime.text = TimeKit.timeTransform(((neededTime - onlineTime) * 1000.0), 1000.0);
			// The timer is created and its handler added only once, so calling init again reuses
			// it.
			if (this.timer == null)
			{
				this.timer = TimerManager.Instance.getTimer(1000L);
				this.timer.addOnTimer(new TimerHandle(this.updateTime));
			}
			this.timer.start();
		}
	}

	private void updateTime()
	{
		int onlineTime = OnlineAwardManager.Instance.getOnlineTime();
		int neededTime = this.onlineAward.getSample().getOnlineTime();
		// Once the threshold is reached the claim marker appears and the timer is removed, so
		// ticks stop.
		if (onlineTime >= neededTime)
		{
			this.get.SetActive(true);
			this.leftTime.gameObject.SetActive(false);
			if (this.timer != null)
			{
				TimerManager.Instance.removeTimer(this.timer);
				this.timer.stop();
				this.timer = null;
			}
		}
		else
		{
			this.leftTime.text = TimeKit.timeTransform(((neededTime - onlineTime) * 1000.0), 1000.0);
		}
	}

	private void OnDestroy()
	{
		if (this.timer != null)
		{
			TimerManager.Instance.removeTimer(this.timer);
			this.timer.stop();
			this.timer = null;
		}
	}

	public void getAward()
	{
		// Taps before the required time do nothing; the mask stays locked until the manager runs
		// the callback.
		if (OnlineAwardManager.Instance.getOnlineTime() < this.onlineAward.getSample().getOnlineTime())
		{
			return;
		}
		MaskWindow.LockUI();
		OnlineAwardManager.Instance.getAward(this.onlineAward, delegate
		{
			MaskWindow.UnlockUI();
		});
	}
}
