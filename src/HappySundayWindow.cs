/*
 * Shows a notice window whose rows and panels depend on the notice's sample type. For the
 * happy-sunday type it lists the samples that match today's weekday and the server's age. For the
 * consume-rebate type it fetches goods through a port request, builds or updates a row for each
 * one, and starts a one-second timer that keeps a countdown label current. init must run before
 * begin, because it stores the notice that begin and refreshContent pass to updateDate. Both
 * branches fill the same UI_ItemContainer and re-lay it out through its UIGrid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HappySundayWindow : WindowBase
{
    public HappySundayContentItem UI_ItemTemplate;
    public Transform UI_ItemContainer;
    public UITexture[] textureBgs;
    public NoticeActivityShopBarCtrl noticeConsumeRebateItem;

    private NoticeWindow mFatherWindow;

    public NoticeActiveServerInfo serverInfo;

    private Timer timer;
    private ActiveTime activeTime;
    public Notice notice;
    public UILabel timeLabel;
    public ButtonBase rechargeButton;
    public UILabel rmbNumLabel;

    private List<NoticeActiveGoods> consumeRebateList ;
    public GameObject info;
    public GameObject info2;
    public GameObject recharge;

    private void onReceiveInit()
    {
        Hashtable sampleList = HappySundaySampleManager.Instance.samples;
        DateTime activityData = TimeKit.getDateTime(ServerTimeKit.getSecondTime());
        // Whole days since the server came online, rounded down by integer division; for example,
        // 90000 seconds gives 90000/3600 = 25 hours and 25/24 = 1 day.
        int day = (ServerTimeKit.getSecondTime() - ServerTimeKit.onlineTime)/3600/24;
        // The rows are built afresh each time, so a refresh replaces the ones shown.
        Utils.DestoryChilds(UI_ItemContainer.gameObject);
        foreach (System.Collections.DictionaryEntry item in sampleList)
        {
            HappySundaySample sample = item.Value as HappySundaySample;
            // Samples only show on the weekday matching their Week value (DayOfWeek counts Sunday
            // as 0) and once the days since the server opened have reached their OnlineDay.
            if (sample.Week != (int)activityData.DayOfWeek || sample.OnlineDay>day)
            {
                continue;
            }
            // The parent is set before the scale is reset because reparenting in Unity keeps the
            // world scale, so the local scale is forced back to one afterwards.
            HappySundayContentItem itemGro = GameObject.Instantiate(UI_ItemTemplate) as HappySundayContentItem;
            itemGro.transform.parent = UI_ItemContainer;
            itemGro.transform.localScale = Vector3.one;
            itemGro.SetData(sample,this.mFatherWindow);
        }
        // Reposition lays the newly added rows out in the grid's order; without it they would
        // stack at the container origin.
        UI_ItemContainer.GetComponent<UIGrid>().Reposition();
    }
    public override void buttonEventBase(GameObject gameObj)
    {
        base.buttonEventBase(gameObj);

        // Only the close button has its own action, but every click ends by unlocking the UI mask.
        if (gameObj.name == "close")
        {
            finishWindow();
        }
        MaskWindow.UnlockUI();
    }

    public void refreshContent()
    {
        updateDate(this.notice);
    }
    private void updateTime()
    {
        // Only the two consume-rebate notice types update the label; for any other notice each
        // timer tick does nothing.
        if (notice is ConsumeRebateNotice || notice is ServerConsumeRebateNotice)
        {
            if (notice is ServerConsumeRebateNotice)
            {
                this.activeTime = (notice as ServerConsumeRebateNotice).getActiveTime();
            }
            else
            {
                this.activeTime = (notice as ConsumeRebateNotice).activeTime;
            }

            // The times are refreshed before they are read, so each tick compares the current
            // second with up-to-date bounds.
            activeTime.doRefresh();
            int current = ServerTimeKit.getSecondTime();
            // An end time of zero is treated as its own case and gets a fixed label, with no
            // countdown.
            if (activeTime.getEndTime() == 0)
            {
                timeLabel.text = Language("notice03");
            }
            else if (current < activeTime.getDetailStartTime())
            {
                // Before the detail start, the label counts down to it; if the start is 100
                // seconds away, it shows timeTransformDHMS(100).
                timeLabel.text = Language("ConsumeRebate_05", TimeKit.timeTransformDHMS(activeTime.getDetailStartTime() - current));
            }
            else if (activeTime.getDetailStartTime() <= current && current < activeTime.getDetailEndTime())
            {
                timeLabel.text = Language("ConsumeRebate_06", TimeKit.timeTransformDHMS(activeTime.getDetailEndTime() - current));
            }
            else
            {
                // Once the detail end has passed, the label is set to a final text and OnDisable
                // stops the timer, so ticking ends here.
                timeLabel.text = Language("s0211");
                OnDisable();
            }
        }
    }
    private void initDesTime()
    {
        // The existing timer is reused so that the tick handler is added only once; OnDisable
        // clears the field, so a later call builds a fresh timer.
        if(timer==null)
        {
            timer = TimerManager.Instance.getTimer(1000);
            timer.addOnTimer(new TimerHandle(updateTime));
        }
        timer.start();

    }

    /// <summary>
    /// Runs as Unity's disable callback and is also called directly from updateTime once the
    /// activity has ended.
    /// </summary>
    void OnDisable()
    {
        TimerManager.Instance.removeTimer(timer);
        if(timer!=null)
        {
            timer.stop();
        }
        timer =null;
    }

    protected override void begin()
    {
        base.begin();
        updateDate(this.notice);
    }

    public void updateDate(Notice notice)
    {
        // The happy-sunday branch rebuilds its rows in onReceiveInit after the manager's data has
        // loaded.
        if (notice.getSample().type == NoticeSample.TYPE_HAPPY_SUNDAY)
        {
            HappySundayManagerment.Instance.InitData(new CallBack(onReceiveInit));
        }
        else if (notice.getSample().type == NoticeSample.TYPE_CONSUME_REBATE)
        {
            // The goods list is read only inside the callback, after the port request for this
            // notice's sid has completed.
            FPortManager.Instance.getFPort<NoticeActiveGetFPort>().access(notice.sid,
                new CallBack(() =>
                {
                    serverInfo = NoticeActiveManagerment.Instance.getActiveInfoBySid(notice.sid) as NoticeActiveServerInfo;

                    initDesTime();
                    consumeRebateList = NoticeActiveManagerment.Instance.getGoodsList((notice.getSample().content as NewExchangeNoticeContent).actives);
                    // If rows already exist, they are updated in place by index, pairing goods i
                    // with child i; otherwise one row is created for each goods entry.
                    if (UI_ItemContainer.childCount > 0)
                    {
                        for (int i = 0; i < consumeRebateList.Count; i++)
                        {
                            NoticeActiveGoods sample = consumeRebateList[i];
                            UI_ItemContainer.GetChild(i).GetComponent<NoticeActivityShopBarCtrl>().updateItem(sample ,notice.getSample());
                        }
                    }
                    else
                    {
                        foreach (NoticeActiveGoods sample in consumeRebateList)
                        {
                            NoticeActivityShopBarCtrl go = GameObject.Instantiate(noticeConsumeRebateItem) as NoticeActivityShopBarCtrl;
                            go.transform.parent = UI_ItemContainer;
                            go.transform.localScale = Vector3.one;
                            go.updateItem(sample, notice.getSample());
                        }
                    }
                    UI_ItemContainer.GetComponent<UIGrid>().Reposition();
                   
                }));
        }
        // The mask is unlocked as soon as the type dispatch has been issued, whichever branch was
        // taken.
        MaskWindow.UnlockUI();
    }

    //初始化
    public void init(Notice notice)
    {
        // The stored notice is what begin and refreshContent pass to updateDate.
        this.notice = notice;

        // Slots 0 and 1 always get the same two textures; slot 2 gets a title texture chosen by
        // the notice type below.
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/backGround/JuanZhouBg",this.textureBgs[0]);
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/normal/piaodai", this.textureBgs[1]);

        
        if (notice.getSample().type == NoticeSample.TYPE_HAPPY_SUNDAY)
        {

            ResourcesManager.Instance.LoadAssetBundleTexture("texture/happySunday/happySunday",
            this.textureBgs[2]);
            info.SetActive(false);
            info2.SetActive(true);
            recharge.SetActive(false);
        }
        else if (notice.getSample().type == NoticeSample.TYPE_CONSUME_REBATE)
        {

            ResourcesManager.Instance.LoadAssetBundleTexture("texture/happySunday/title",
            this.textureBgs[2]);
            info.SetActive(true);
            info2.SetActive(false);
            recharge.SetActive(true);

            rechargeButton.fatherWindow = this;
            // The recharge button opens the VIP dialog and switches it to its TYPE2 child.
            rechargeButton.onClickEvent = (GameObject gameobj) =>
                {
                    UiManager.Instance.openDialogWindow<VipWindow>((vipWindow) =>
                 {
                     vipWindow.changeChild(VipWindow.TYPE2);
                 });
                };
            // The RMB amount is read once, when init runs, and is not refreshed by the timer.
            rmbNumLabel.text = UserManager.Instance.self.getRMB().ToString();
        }
    }
}
