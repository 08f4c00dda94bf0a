/*
 * Team-dungeon lobby window: it shows the current mission's boss cards, the player's challenge,
 * cheer and point counters against their limits, and the room list held by TeamFBConfigManager.
 * begin resolves the mission, builds the boss items once and requests rooms. After a network
 * resume it checks whether the player already sits in a room and re-enters it. Buttons handle
 * quick join, a room filter saved in PlayerPrefs under "room", refresh, buying extra challenge
 * times and viewing boss rewards, and most paths end by unlocking the UI mask.
 */
using System;
using UnityEngine;

public class TeamFBTeamWindow : WindowBase
{
	public UILabel challengTimes;

	public UILabel cheerTimes;

	public UILabel cheerPoint;

	public UILabel roomLabel;

	public GameObject bossViewContent;

	public GameObject bossItemPrefab;

	public RoomContent roomContent;

	public GameObject noRoomObj;

	public ButtonBase siftButton;

	private TeamFBMission mission;

	private GoodsView[] bossitems;

	private TeamFBRoomInfo[] roomInfos;

	public override void OnNetResume()
	{
		base.OnNetResume();
		FPortManager.Instance.getFPort<TeamFBGetMyRoomFPort>().access(delegate(string roomId)
		{
			// An empty id or "-1" means the player has no room, so the list is fetched again; any
			// other id re-enters that room with password "-1" and opens the room window.
			if (string.IsNullOrEmpty(roomId) || roomId == "-1")
			{
				this.getInfo();
			}
			else
			{
				FPortManager.Instance.getFPort<TeamFBIntoRoomFPort>().access(roomId, "-1", delegate
				{
					UiManager.Instance.openWindow<TeamFBRoomWindow>();
				});
			}
		});
	}

	protected override void DoEnable()
	{
		base.DoEnable();
		UiManager.Instance.backGroundWindow.switchBackGround("ChouJiang_BeiJing");
	}

	protected override void begin()
	{
		base.begin();
		// A mission kept by this window restores the manager's current mission when that was
		// cleared; otherwise the window adopts the manager's mission.
		if (this.mission != null && TeamFBConfigManager.Instance.currentMission == null)
		{
			TeamFBConfigManager.Instance.currentMission = this.mission;
		}
		else
		{
			this.mission = TeamFBConfigManager.Instance.currentMission;
		}
		// Without a mission the window only unlocks the UI and builds nothing.
		if (this.mission == null)
		{
			MaskWindow.UnlockUI();
			return;
		}
		this.createBoss();
		this.getInfo();
	}

	public void getInfo()
	{
		// Rooms are requested with the room, seat and password filters stored in the manager.
		FPortManager.Instance.getFPort<TeamFBGetRoomFPort>().accessAllTeam(TeamFBConfigManager.Instance.room, TeamFBConfigManager.Instance.seat, TeamFBConfigManager.Instance.password, delegate(TeamFBRoomInfo[] info)
		{
			this.roomInfos = info;
			this.init();
		});
	}

	public void init()
	{
		// init reads the room list from allRoom in the manager, not from the callback argument.
		this.roomInfos = TeamFBConfigManager.Instance.allRoom;
		this.challengTimes.text = TeamFBConfigManager.Instance.challengeTimes + " / " + TeamFBConfigManager.Instance.Info.challengeTimes;
		this.cheerTimes.text = TeamFBConfigManager.Instance.cheerTimes + " / " + TeamFBConfigManager.Instance.Info.cheerTimes;
		this.cheerPoint.text = TeamFBConfigManager.Instance.cheerPoint + " / " + TeamFBConfigManager.Instance.Info.maxPoint;
		// Each counter shows "current / limit"; with no room list the room count shows 0.
		this.roomLabel.text = ((this.roomInfos != null) ? this.roomInfos.Length : 0) + " / " + TeamFBConfigManager.Instance.Info.maxRoomCount;
		this.roomContent.cleanAll();
		if (this.roomInfos != null)
		{
			this.roomContent.Init(this.roomInfos, 1);
			this.noRoomObj.SetActive(false);
		}
		else
		{
			this.noRoomObj.SetActive(true);
		}
		MaskWindow.UnlockUI();
	}

	private void createBoss()
	{
		// Boss items are built only once per window, so later begin calls reuse them.
		if (this.bossitems == null && this.mission.bossSids != null)
		{
			this.bossitems = new GoodsView[this.mission.bossSids.Length];
			for (int i = 0; i < this.bossitems.Length; i++)
			{
				// index is copied on each pass so every click callback keeps its own boss
				// position.
				int index = i;
				GoodsView bossItem = NGUITools.AddChild(this.bossViewContent, this.bossItemPrefab).GetComponent<GoodsView>();
				bossItem.transform.localScale = Vector3.one * 0.9f;
				Card card = CardManagerment.Instance.createCard(this.mission.bossSids[index]);
				bossItem.fatherWindow = this;
				bossItem.onClickCallback = delegate
				{
					this.onItemOnClick(index);
				};
				bossItem.name = StringKit.intToFixString(index);
				bossItem.iconTypes = -2;
				bossItem.init(card);
				bossItem.starsObjs.gameObject.SetActive(false);
				bossItem.jobSprite.gameObject.SetActive(false);
				this.bossitems[index] = bossItem;
			}
			this.bossViewContent.GetComponent<UIGrid>().Reposition();
		}
	}

	private void onItemOnClick(int index)
	{
		// The boss detail opens only when a brother entry exists for that index; otherwise the UI
		// is just unlocked.
		if (this.mission.bossBrothers[index] != null)
		{
			MaskWindow.LockUI(true);
			UiManager.Instance.openDialogWindow<BiwuBossInfoWindow>(delegate(BiwuBossInfoWindow win)
			{
				win.initWindow(this.mission.bossBrothers[index], false, string.Empty, null, null, string.Empty, null);
			});
		}
		else
		{
			MaskWindow.UnlockUI();
		}
	}

	public override void buttonEventBase(GameObject gameObj)
	{
		base.buttonEventBase(gameObj);
		if (gameObj.name == "closeButton")
		{
			this.finishWindow();
		}
		else if (gameObj.name == "btnOneKey")
		{
			// Quick join takes the mission of the first listed room and otherwise keeps the
			// window's mission; with none it shows teamFB52.
			if (TeamFBConfigManager.Instance.allRoom != null)
			{
				int sid = TeamFBConfigManager.Instance.allRoom[0].missionSid;
				this.mission = TeamFBConfigManager.Instance.getMissionBySid(sid);
			}
			if (this.mission == null)
			{
				MessageWindow.ShowAlert(this.Language("teamFB52"));
				return;
			}
			// When canJoinIn fails the teamFB42 line is shown and the current mission stays
			// unchanged.
			if (!TeamFBConfigManager.Instance.canJoinIn())
			{
				UiManager.Instance.createMessageLintWindow(this.Language("teamFB42"), true);
				return;
			}
			TeamFBConfigManager.Instance.currentMission = this.mission;
			FPortManager.Instance.getFPort<TeamFBFastInfoFPort>().access(this.mission.sid, delegate
			{
				UiManager.Instance.openWindow<TeamFBRoomWindow>();
			});
		}
		else if (gameObj.name == "buttonSift")
		{
			string savedFilter = PlayerPrefs.GetString("room");
			// A saved filter of groups split by '#', each a comma list of ints, feeds conditions
			// 15, 16 and 17 in group order; an empty value or "0" leaves the conditions as they
			// are.
			if (savedFilter != null && savedFilter != string.Empty && savedFilter != "0")
			{
				Condition[] conditions = new Condition[]
				{
					new Condition(15),
					new Condition(16),
					new Condition(17)
				};
				string[] groups = savedFilter.Split(new char[]
				{
					'#'
				});
				for (int i = 0; i < groups.Length; i++)
				{
					for (int j = 0; j < groups[i].Length; j++)
					{
						string[] values = groups[i].Split(new char[]
						{
							','
						});
						for (int k = 0; k < values.Length; k++)
						{
							conditions[i].addCondition(int.Parse(values[k]));
						}
					}
				}
				TeamFBConfigManager.Instance.sc.siftConditionArr = conditions;
			}
			UiManager.Instance.openDialogWindow<screenRoomWindow>(delegate(screenRoomWindow win)
			{
				win.Initialize(this);
			});
		}
		else if (gameObj.name == "btnRufresh")
		{
			string savedFilter = PlayerPrefs.GetString("room");
			// With no saved filter, refresh first resets the manager's room, seat and password
			// filters to fixed default lists.
			if (savedFilter == null || savedFilter == string.Empty || savedFilter == "0")
			{
				TeamFBConfigManager.Instance.room = "1,2,3,4,5";
				TeamFBConfigManager.Instance.seat = "1,2";
				TeamFBConfigManager.Instance.password = "1,0";
			}
			this.getInfo();
		}
		else if (gameObj.name == "btnAddTimes")
		{
			this.buyTimeConfirm();
		}
		else if (gameObj.name == "btnAward")
		{
			if (this.mission != null && this.mission.getLastBossAward() != null)
			{
				UiManager.Instance.openDialogWindow<AllAwardViewWindow>(delegate(AllAwardViewWindow win)
				{
					win.Initialize(this.mission.getLastBossAward(), null);
				});
			}
			else
			{
				MaskWindow.UnlockUI();
			}
		}
		else if (gameObj.name == "btnEdit")
		{
			UiManager.Instance.openWindow<TeamEditWindow>();
		}
		else
		{
			MaskWindow.UnlockUI();
		}
	}

	private void buyTimeConfirm()
	{
		// No purchase is offered once challengeTimes has reached the configured limit.
		if (TeamFBConfigManager.Instance.challengeTimes >= TeamFBConfigManager.Instance.Info.challengeTimes)
		{
			UiManager.Instance.createMessageLintWindow(this.Language("s0156"), true);
			return;
		}
		int canBuyCount = TeamFBConfigManager.Instance.getCanBuyNum();
		// When no purchases remain, high-privilege players get the recharge prompt and others the
		// s0385 line.
		if (canBuyCount <= 0)
		{
			if (TeamFBConfigManager.Instance.isHaveHighPrivilege())
			{
				MessageWindow.ShowRecharge(this.Language("activity12"));
			}
			else
			{
				UiManager.Instance.createMessageLintWindow(this.Language("s0385"), true);
			}
			return;
		}
		// The buy amount is capped by remaining purchases and by the gap to the limit: limit 5,
		// current 3 and canBuyCount 4 allow at most 2.
		int gapNum = TeamFBConfigManager.Instance.Info.challengeTimes - TeamFBConfigManager.Instance.challengeTimes;
		UiManager.Instance.openDialogWindow<BuyWindow>(delegate(BuyWindow window)
		{
			BuyWindow.BuyStruct buyStruct = new BuyWindow.BuyStruct();
			buyStruct.iconId = "texture/icon/icon_87";
			buyStruct.unitType = BuyWindow.BuyStruct.TYPE2;
			buyStruct.unitPrices = TeamFBConfigManager.Instance.getPricesByBuyed();
			window.init(buyStruct, Mathf.Min(canBuyCount, gapNum), 1, Mathf.Min(canBuyCount, gapNum), 1, 2, delegate(MessageHandle msg)
			{
				// Cancelling does nothing; otherwise the price for the chosen count is checked
				// against the player's RMB before the buy request is sent.
				if (msg.msgEvent != msg_event.dialogCancel)
				{
					if (buyStruct.getPrice(msg.msgNum) > UserManager.Instance.self.getRMB())
					{
						MessageWindow.ShowRecharge(this.Language("s0158"));
					}
					else
					{
						FPortManager.Instance.getFPort<TeamFBBuyTimesFPort>().buyNum(this.buyNumCallBack, msg.msgNum);
					}
				}
			});
		});
	}

	private void buyNumCallBack(int buyCount)
	{
		// A positive count shows the confirmation, records the purchase and redraws the counters;
		// zero or less shows s0385.
		if (buyCount > 0)
		{
			UiManager.Instance.openDialogWindow<MessageWindow>(delegate(MessageWindow win)
			{
				win.initWindow(1, this.Language("s0040"), string.Empty, this.Language("s0155", new object[]
				{
					buyCount + string.Empty
				}), null);
			});
			TeamFBConfigManager.Instance.addBuyed(buyCount);
			this.init();
		}
		else
		{
			UiManager.Instance.createMessageLintWindow(this.Language("s0385"), true);
		}
	}
}
