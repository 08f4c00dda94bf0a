/*
 * Holds the player's online-reward state: a server start stamp, accumulated online seconds, an
 * open flag and the sids of claimed awards, all filled by bytesRead from a server reply.
 * getOnlineTime derives the live total from the server clock. The lookup methods sort every
 * configured award by required time and skip claimed sids. getAward sends a claim through
 * OnlineAwardGetFPort, records the sid and shows a message on success, or re-fetches info on
 * failure.
 */
using System;
using System.Collections.Generic;

public class OnlineAwardManager
{
	private int onlineTime;

	private int startTime;

	private int limitLevel;

	private int limitGuide;

	private bool isOpen;

	private List<int> sids = new List<int>();

	private OnlineAwardComparator comparator = new OnlineAwardComparator();

	public static OnlineAwardManager Instance
	{
		get
		{
			return SingleManager.Instance.getInstance<OnlineAwardManager>();
		}
	}

	public OnlineAwardManager()
	{
		// Function 3's data must hold at least two '|'-separated fields: the level limit, then the
		// guide step limit.
		string[] fields = OpenFunctionConfigManager.Instance.getFunctionData(3).Split(new char[]
		{
			'|'
		});
		this.limitLevel = StringKit.toInt(fields[0]);
		this.limitGuide = StringKit.toInt(fields[1]);
	}

	public int getLimitLevel()
	{
		return this.limitLevel;
	}

	public int getLimitGuide()
	{
		return this.limitGuide;
	}

	public void getInfo(CallBack callBack)
	{
		// With the function closed the callback runs at once and no request is sent.
		if (!OpenFunctionConfigManager.Instance.getFunctionIsOpen(3))
		{
			if (callBack != null)
			{
				callBack();
			}
			return;
		}
		OnlineAwardInfoFPort fPort = FPortManager.Instance.getFPort<OnlineAwardInfoFPort>();
		fPort.access(callBack);
	}

	public int getOnlineTime()
	{
		// Seconds online at the last sync plus seconds since startTime: startTime 1000, onlineTime
		// 300 and server time 1060 give 360.
		return ServerTimeKit.getSecondTime() - this.startTime + this.onlineTime;
	}

	/// <summary>
	/// Returns the first unclaimed award by required time, or null when the function is closed, no
	/// info has been read, or every award is claimed.
	/// </summary>
	public OnlineAward getCurOnlineAward()
	{
		if (!OpenFunctionConfigManager.Instance.getFunctionIsOpen(3))
		{
			return null;
		}
		if (!this.isOpen)
		{
			return null;
		}
		OnlineAward[] allOnlineAward = OnlineAwardSampleManager.Instance.getAllOnlineAward();
		SetKit.sort(allOnlineAward, this.comparator);
		for (int i = 0; i < allOnlineAward.Length; i++)
		{
			if (!this.isGetAwardBySid(allOnlineAward[i].getSid()))
			{
				return allOnlineAward[i];
			}
		}
		return null;
	}

	public OnlineAward[] getNoGetOnlineAwards()
	{
		OnlineAward[] allOnlineAward = OnlineAwardSampleManager.Instance.getAllOnlineAward();
		SetKit.sort(allOnlineAward, this.comparator);
		List<OnlineAward> list = new List<OnlineAward>();
		for (int i = 0; i < allOnlineAward.Length; i++)
		{
			if (!this.isGetAwardBySid(allOnlineAward[i].getSid()))
			{
				list.Add(allOnlineAward[i]);
			}
		}
		return list.ToArray();
	}

	public bool isGetAwardBySid(int sid)
	{
		return this.sids.Contains(sid);
	}

	public void addGotAwardSid(int sid)
	{
		this.sids.Add(sid);
	}

	public void clearGotAwardSids()
	{
		this.sids.Clear();
	}

	public void setOpen(bool isOpen)
	{
		this.isOpen = isOpen;
	}

	public bool isNewUser()
	{
		// Either condition suffices: reaching the level limit or having passed the guide step.
		return UserManager.Instance.self.getUserLevel() >= this.limitLevel || GuideManager.Instance.isOverStep(this.limitGuide);
	}

	public void getAward(OnlineAward onlineAward, CallBack callBack)
	{
		// An already-claimed sid sends no request and just runs the callback.
		if (this.sids.Contains(onlineAward.getSid()))
		{
			if (callBack != null)
			{
				callBack();
			}
			return;
		}
		OnlineAwardGetFPort fPort = FPortManager.Instance.getFPort<OnlineAwardGetFPort>();
		fPort.access(delegate(bool success)
		{
			if (success)
			{
				this.sids.Add(onlineAward.getSid());
				PrizeSample prize = onlineAward.getSample().getPrize();
				// A type-5 prize builds a card from pSid; if that activates a hero road the
				// onlineAward_2 line is shown, otherwise onlineAward_1.
				if (prize.type == 5 && HeroRoadManagerment.Instance.activeHeroRoadIfNeed(CardManagerment.Instance.createCard(prize.pSid)))
				{
					UiManager.Instance.openDialogWindow<MessageLineWindow>(delegate(MessageLineWindow win)
					{
						win.Initialize(LanguageConfigManager.Instance.getLanguage("onlineAward_2"), null);
					});
				}
				else
				{
					UiManager.Instance.openDialogWindow<MessageLineWindow>(delegate(MessageLineWindow win)
					{
						win.Initialize(LanguageConfigManager.Instance.getLanguage("onlineAward_1"), null);
					});
				}
				if (callBack != null)
				{
					callBack();
				}
			}
			else
			{
				// On failure the state is fetched again and callBack is handed on to getInfo.
				this.getInfo(callBack);
			}
		}, onlineAward.getSid());
	}

	public object bytesRead(ErlArray array)
	{
		// Expects [startTime, onlineTime, claimed]; marking the feature open here is what lets
		// getCurOnlineAward return awards.
		this.isOpen = true;
		this.startTime = StringKit.toInt(array.Value[0].getValueString());
		this.onlineTime = StringKit.toInt(array.Value[1].getValueString());
		ErlType claimed = array.Value[2];
		this.sids.Clear();
		// The claimed list is always replaced; a third element that is not an ErlArray leaves no
		// sids.
		if (claimed is ErlArray)
		{
			ErlArray claimedSids = claimed as ErlArray;
			for (int i = 0; i < claimedSids.Value.Length; i++)
			{
				this.sids.Add(StringKit.toInt(claimedSids.Value[i].getValueString()));
			}
		}
		return this;
	}
}
