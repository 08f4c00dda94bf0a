/*
 * A mission entry window that keeps a PvE point label refreshed once a second and asks the server
 * to enter a dungeon once a confirm message arrives. Initialize must run first, because it sets
 * m_sid from the given mission. Button clicks are passed to missionWinItem along with that sid.
 * msgBack turns the chosen level into a call to intoFubenBack. begin starts a timer, and DoDisable
 * stops it and drops it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MissionJoinWindow : WindowBase
{
    public const int PRIZES_GENERAL_TYPE = 0;
    public const int PRIZES_FIRST_TYPE = 1;
    public UITexture backGround;
    public MissionWinItem missionWinItem;
    public List<Mission> missionList;
    public UILabel nowHavePveLabel;
    private int m_sid;
    private Mission mission;
    private Timer timer;
   
    protected override void DoEnable()
    {
        base.DoEnable();
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/sweep/sweepBackGround", backGround);
    }

    protected override void begin()
    {
        base.begin();
        ArmyManager.Instance.checkFormation();
        GuideManager.Instance.guideEvent();
        MaskWindow.UnlockUI();
        nowHavePveLabel.text = UserManager.Instance.self.getPvEPoint() + string.Empty;

        // A timer is created only when none exists. DoDisable sets the field back to null, so each
        // enable cycle runs exactly one timer.
        if (timer == null)
        {
            timer = TimerManager.Instance.getTimer(1000);
            timer.addOnTimer(new TimerHandle(refreshData));
            timer.start();
        }

        if (AutoCrusadeManager.Instance.inAutomaticState)
        {
            // While auto crusade is active, a simulated click is scheduled after the manager's
            // waitTime delay.
            StartCoroutine(Utils.DelayRun(delegate() { AutoCrusadeManager.Instance.FalseClick(this); }, AutoCrusadeManager.Instance.waitTime));
        }
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        if (gameObj.name == "close")
        {            
            finishWindow();
        }
        missionWinItem.doClieckEvent(this, gameObj, m_sid);
    }

    /// <summary>
    /// Initialize 
    /// </summary>
    /// <param name="showType"> 战斗结果1，可以进入战斗2</param>
	public void Initialize(Mission mission, int showType,int defaultLevel)
    {
        // The private overload gets a null list, so this path leaves missionList null. It then
        // fills the item UI using the requested default level.
        Initialize(mission, showType, null);
        missionWinItem.updateUI(mission,defaultLevel);
    }

    /// <summary>
    /// Initialize 附带越级挑战的mission数组
    /// </summary>
    /// <param name="showType"> 战斗结果1，可以进入战斗2</param>
    private void Initialize(Mission mission, int showType, List<Mission> missionList)
    {
        this.mission = mission;
        this.missionList = missionList;
      
        m_sid = mission.sid;

    }
    

    public void intoFubenBack(int missionLevel)
    {
        if (m_sid == 0)
        {
            // A zero sid means Initialize has not set a mission yet, so the sample lookups below
            // would have no mission to find.
            throw new Exception(GetType() + " m_sid is 0!");
        }

        MissionSample missionSample = MissionSampleManager.Instance.getMissionSampleBySid(m_sid);
        int chapterType = ChapterSampleManager.Instance.getChapterSampleBySid(missionSample.chapterSid).type;
        // When the chapter's type is 101, nothing is requested and the window stays open.
        if (chapterType != 101)
        {
            FuBenIntoFPort fPort = FPortManager.Instance.getFPort("FuBenIntoFPort") as FuBenIntoFPort;
            // During guide step 10001000 the request uses mission sid 41002 instead of m_sid. Its
            // callback also skips the camera change and the parent window handling.
            if (GuideManager.Instance.guideSid == 10001000)
            {
                fPort.intoFuben(41002, missionLevel, ArmyManager.Instance.getActiveArmy().armyid, delegate(int id, int cmd)
                {
                    GuideManager.Instance.doGuide();
                    finishWindow();
                    FuBenIntoFPort.intoMission(id, cmd);
                });
            }
            else
            {
                fPort.intoFuben(m_sid, missionLevel, ArmyManager.Instance.getActiveArmy().armyid, delegate(int id, int cmd)
                {
                    GuideManager.Instance.doGuide();
                    finishWindow();
                    UiManager.Instance.changeCameraClearFlags(CameraClearFlags.SolidColor);
                    // If the window was opened from a MissionChooseWindow, that parent is hidden
                    // before the mission loads.
                    if (parentGo != null && parentGo is MissionChooseWindow)
                    {
                        (parentGo as MissionChooseWindow).hideUI();
                    }
                    FuBenIntoFPort.intoMission(id, cmd);
                });
            }
        }
    }

    /// <summary>
    /// 消息回调
    /// </summary>
    /// <param name="msg"></param>
    public void msgBack(MessageHandle msg)
    {
        if (msg.buttonID == WindowButtonId.BUTTON_YES)
        {
            // The level comes back as text in msgStr; for example, "3" becomes 3.
            int missionLevel = StringKit.toInt(msg.msgStr); 
            intoFubenBack(missionLevel);
        }else if (msg.buttonID == WindowButtonId.BUTTON_OK)
        {
            UiManager.Instance.openWindow<CombatTipsWindow>();
        }
    }

    public override void DoDisable()
    {
        base.DoDisable();
        if (timer != null)
        {
            timer.stop();
            timer = null;
        }
    }

    private void refreshData()
    {
        // The timer can fire after the Unity object is destroyed or hidden, and Unity's overloaded
        // null check catches the destroyed case.
        if (this == null || !gameObject.activeInHierarchy)
        {
            return;
        }

        nowHavePveLabel.text = UserManager.Instance.self.getPvEPoint() + string.Empty;
    }
}
