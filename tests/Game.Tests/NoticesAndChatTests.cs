/*
 * Tests timed notices and chat lines against a fixed login clock, 1700359200, with an open time
 * 259200 seconds earlier. It covers Happy Sunday rows, the consume-rebate goods list and its
 * countdown, and the ladder notice's listing and time limits. It also covers the MessageCotent
 * chat line: wrapping, collider size and links. Time moves only through "wait", so each check
 * depends on exact second offsets from login.
 */
using UnityEngine;
using Xunit;

public class NoticesAndChatTests : GameTest
{
    // Sunday 2023-11-19 10:00 (UTC+8), the server open three days.
    public NoticesAndChatTests() : base("reply /yxzh/login_port/login user={10001,Tester,30,2,5000,300} time=1700359200 online_time=1700100000 guide=0") { }

    /// <summary>
    /// The reply gives 120 consumed and three tiers, 100, 300 and 50, each with an award tuple.
    /// </summary>
    const string Goods = "reply /yxzh/notice_active_port/get_active value={120,[{301,100,{1,0,500}},{302,300,{3,71002,1}},{309,50,{1,0,10}}]}";

    [Fact]
    public void HappySundayShowsTodaysRowsWhoseDayHasCome()
    {
        // Only rows whose day has come are listed. The reply value [2] marks the pet-exp row done.
        string shown = Run("reply /yxzh/happy_sunday_port/get_info value=[2]", "open NoticeWindow", "click notice1019", "show");
        Assert.Contains("des \"Pet exp doubled\"\n        done sprite=done", shown);
        Assert.Contains("des \"Double money from battles\"", shown);
        Assert.DoesNotContain("A free scratch card", shown);
        Assert.DoesNotContain("Double drops", shown);
        // Opening and closing VipWindow on top restores the Sunday window with exactly two rows.
        Assert.Equal(2, Run("open VipWindow", "click close", "show").Split("HappySundayContentItem").Length - 1);
        Run("click close");
        Assert.Null(UiManager.Instance.getWindow<HappySundayWindow>());
    }

    [Fact]
    public void ConsumeRebateShowsServerGoodsRmbAndOpensRecharge()
    {
        string shown = Run(Goods, "open NoticeWindow", "click notice1030", "show");
        Assert.Contains("-> /yxzh/notice_active_port/get_active sid=1030", shown);
        Assert.Contains("rmbNumLabel \"300\"", shown);
        // Progress shows consumed capped at the target: 120 gives 100/100 and 120/300. The 50 tier
        // is not listed.
        Assert.Contains("des \"Consume 100 diamonds (100/100)\"\n        goods\n          backGround sprite=qualityIconBack1", shown);
        Assert.Contains("des \"Consume 300 diamonds (120/300)\"\n        goods\n          backGround sprite=qualityIconBack4", shown);
        Assert.DoesNotContain("Consume 50", shown);
        // Both the recharge button and ShowRecharge's OK end with VipWindow as the last open
        // window.
        Assert.EndsWith("VipWindow\n    close\n    recharge\n", Run("click rechargeButton", "show"));
        Run("click close", "call MessageWindow.ShowRecharge Short", "click buttonOk");
        Assert.EndsWith("VipWindow\n    close\n    recharge\n", Run("show"));
    }

    [Fact]
    public void CountdownRunsToStartThenToEndThenStops()
    {
        Run(Goods, "open NoticeWindow", "click notice1030");
        // Counting down 55 seconds after one second puts the start 56 seconds after login.
        // Counting 53 seconds at 61 puts the end at 114. At 121 it has ended.
        Assert.Contains("timeLabel \"Starts in 0h 0m 55s\"", Run("wait 1", "show"));
        Assert.Contains("timeLabel \"Ends in 0h 0m 53s\"", Run("wait 60", "show"));
        Assert.Contains("timeLabel \"The event has ended\"", Run("wait 60", "show"));
        // Overwriting the label and seeing it survive two more seconds shows the timer stopped
        // after the end.
        UiManager.Instance.getWindow<HappySundayWindow>().timeLabel.text = "stopped";
        Assert.Contains("timeLabel \"stopped\"", Run("wait 2", "show"));
        Run("click close", "click notice1031");
        Assert.Contains("timeLabel \"Always open\"", Run("wait 1", "show"));
    }

    [Fact]
    public void LadderNoticeListedFromPreShowUntilFinishedAndInTimeStrictly()
    {
        // Not listed at login, but listed 30 seconds later, once its preview period has begun.
        Assert.DoesNotContain("notice1040", Run("open NoticeWindow", "show"));
        string shown = Run("click close", "wait 30", "open NoticeWindow", "show");
        Assert.Contains("notice1040 @(800,0)\n        textLabel \"Ladder Hegemony: 2023-11-19 10:01 to 2023-11-19 10:03\"", shown);
        // The limit is [start, end], 100 and 150 seconds after login.
        Assert.Contains("[0] 1700359300\n[1] 1700359350", Run("call LadderHegemoneyNotice.getTimeLimit 1040"));
        // Waits to one second before the start: the first check reads False and the next reads
        // True.
        Run("wait " + (1700359300 - ServerTimeKit.getSecondTime() - 1));
        Assert.Contains("False", Run("call LadderHegemoneyNotice.isInTimeLimit 1040"));
        Assert.Contains("True", Run("call LadderHegemoneyNotice.isInTimeLimit 1040"));
        Run("wait " + (1700359350 - ServerTimeKit.getSecondTime() - 1));
        Assert.Contains("False", Run("call LadderHegemoneyNotice.isInTimeLimit 1040"));
        Assert.DoesNotContain("notice1040", Run("wait 50", "click close", "open NoticeWindow", "show"));
        // Once finished, the notice leaves the list and its show limit is null.
        Assert.Contains("null", Run("call LadderHegemoneyNotice.getShowTimeLimit 1040"));
    }

    BoxCollider Collider()
    {
        return GameObject.Find("MessageCotent").GetComponent<BoxCollider>();
    }

    [Fact]
    public void ChatLineShowsChannelSenderWrappedTextAndRunsLinks()
    {
        string shown = Run("open MessageCotent channelType=1 name=Bob uid=10002 vip=150 \"content=Look at my [url=prop|71002]Flame Crystal[/url], found it in the deep caves today\"", "show");
        // Channel 1 prints "[World]", and vip 150 picks vip_2. The link text gains a colour tag,
        // and the long text wraps with a line break.
        Assert.Contains("channelName \"[World]\"\n      nameLable \"Bob\"\n      vipInfo @(35,0)\n        vipSprite sprite=vip_2\n"
            + "      info \"Look at my [url=prop|71002][3cb4ff]Flame Crystal[-][/url], found it in \\nthe deep caves today\"\n      line @(0,-20)", shown);
        // Two text lines give a collider 500 wide and 54 tall.
        Assert.Equal(new Vector3(500, 54, 0), Collider().size);
        // x=105 falls before the link and opens nothing. x=115 hits it and shows the prop's name.
        Assert.DoesNotContain("MessageWindow", Run("click MessageCotent 105,-5", "show"));
        Assert.Contains("content \"Flame Crystal\"", Run("click MessageCotent 115,-5", "show"));
        // Channel 5 shows a radio sprite instead of a channel name, and its collider is 56 tall.
        shown = Run("click buttonOk", "open MessageCotent channelType=5 \"content=Maintenance at noon\"", "show");
        Assert.Contains("radio sprite=chat_radio", shown);
        Assert.DoesNotContain("channelName", shown);
        Assert.Equal(56, Collider().size.y);
        shown = Run("open MessageCotent channelType=3 name=Tester uid=10001 vip=150 friendReceiveUid=10002 friendReceiveName=Bob friendReceiveVip=600 content=hi", "show");
        // A private line sent by the player shows "To Bob" with the receiver's vip 600 as vip_3,
        // moving vipInfo to x 65.
        Assert.Contains("nameLable \"To Bob\"\n      vipInfo @(65,0)\n        vipSprite sprite=vip_3", shown);
        // vip 0 draws no vipInfo between name and text.
        Assert.Contains("nameLable \"Bob\"\n      info \"hi\"", Run("open MessageCotent channelType=1 name=Bob vip=0 content=hi", "show"));
    }
}
