/*
 * Lists every unclaimed online reward as stacked rows and shows the total online time. init starts
 * a one-second timer that refreshes the time label and each row's button state. begin builds the
 * rows, and a claim rebuilds them, closing the window once none remain.
 */
using UnityEngine;

public class OnlineAwardWindow : WindowBase
{
	public GameObject content;

	public UILabel timeLabel;

	public GameObject contentPrefab;

	private WindowBase window;

	private OnlineAwardItem[] items;

	private Timer timer;

	public void init(WindowBase window)
	{
		this.window = window;
		this.updateTime();
		if (this.timer == null)
		{
			this.timer = TimerManager.Instance.getTimer(1000L);
		}
		this.timer.addOnTimer(new TimerHandle(this.updateTime));
		this.timer.start();
	}

	public void loadContent()
	{
		Utils.RemoveAllChild(this.content.transform);
		OnlineAward[] noGetOnlineAwards = OnlineAwardManager.Instance.getNoGetOnlineAwards();
		// With nothing left to claim the window closes itself.
		if (noGetOnlineAwards.Length < 1)
		{
			this.finishWindow();
			return;
		}
		this.items = new OnlineAwardItem[noGetOnlineAwards.Length];
		for (int i = 0; i < noGetOnlineAwards.Length; i++)
		{
			GameObject row = NGUITools.AddChild(this.content, this.contentPrefab);
			// Rows step 160 units down: the third row (i = 2) sits at y = -320.
			row.transform.localPosition = new Vector3(0f, -160 * i, 0f);
			this.items[i] = row.GetComponent<OnlineAwardItem>();
			this.items[i].init(this, noGetOnlineAwards[i]);
		}
	}

	protected override void begin()
	{
		base.begin();
		this.loadContent();
		MaskWindow.UnlockUI();
	}

	public override void buttonEventBase(GameObject gameObj)
	{
		base.buttonEventBase(gameObj);
		if (gameObj.name == "close")
		{
			this.finishWindow();
		}
	}

	private void updateTime()
	{
		// Total online seconds go to TimeKit in milliseconds and fill the onlineAward_4 text.
		this.timeLabel.text = this.Language("onlineAward_4", new object[]
		{
			TimeKit.timeTransform(OnlineAwardManager.Instance.getOnlineTime() * 1000.0, 1000.0)
		});
		if (this.items != null && this.items.Length > 0)
		{
			for (int i = 0; i < this.items.Length; i++)
			{
				this.items[i].updateButton();
			}
		}
	}

	public void updateContent()
	{
		this.loadContent();
	}

	public override void doDestroy()
	{
		base.doDestroy();
		// Removing the timer stops updateTime from running after the window is gone.
		if (this.timer != null)
		{
			TimerManager.Instance.removeTimer(this.timer);
			this.timer.stop();
			this.timer = null;
		}
	}
}
