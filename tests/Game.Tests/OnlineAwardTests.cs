/*
 * Tests OnlineAwardManager and its button and window. bytesRead and get_info replies take a tuple
 * of a time, online seconds and claimed sids. From these the manager works out online time, the
 * current gift and the unclaimed list, ordered by required online time. The button counts down to
 * the current gift and claims it. The window lists unclaimed gifts and closes, dropping a timer,
 * when none remain.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

public class OnlineAwardTests : GameTest
{
    const string Info = "reply /yxzh/online_award_port/get_info value=";
    const string Claim = "reply /yxzh/online_award_port/get_award value=";

    public OnlineAwardTests() : base(Login + " hero_road=[11002]")
    {
    }

    [Fact]
    public void OnlineTimeAndCurrentGiftFollowTheInfo()
    {
        // The login clock is set to 1059, and no gift is current before any info arrives.
        Run("restart", Login.Replace("1700000000", "1059"));
        Assert.Null(OnlineAwardManager.Instance.getCurOnlineAward());
        Run("call OnlineAwardManager.bytesRead {1000,200,[2]}");
        // A reply time of 1000, 200 online seconds and a login clock of 1059 give 260.
        Assert.Contains("\n260\n", Run("call OnlineAwardManager.getOnlineTime"));
        Assert.Contains("sid=1", Run("call OnlineAwardManager.getCurOnlineAward"));
        // With sid 2 claimed, the current gift is sid 1 and the unclaimed list is 1, 3, 4.
        Assert.Contains("[0] {sid=1}\n[1] {sid=3}\n[2] {sid=4}", Run("call OnlineAwardManager.getNoGetOnlineAwards"));
        Run("call OnlineAwardManager.bytesRead {1000,200,[1,2,3,4]}");
        Assert.Null(OnlineAwardManager.Instance.getCurOnlineAward());
        // A written openFunctionOff config is reread. The button's second output line then reports
        // no online gift.
        File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Config/openFunctionOff.txt"), "3|0|10|5");
        Run("call OpenFunctionConfigManager.readConfig openFunctionOff", "call OnlineAwardManager.bytesRead {1000,200,[]}");
        Assert.Equal("no online gift", Run("open OnlineAwardButton").Split('\n')[1]);
    }

    [Fact]
    public void ComparatorOrdersByOnlineTime()
    {
        Run("call OnlineAwardManager.bytesRead {1000,200,[]}");
        OnlineAward[] gifts = OnlineAwardManager.Instance.getNoGetOnlineAwards();
        // Unclaimed gifts sort by required online time, so sid 2 comes before sid 1, and the
        // comparator returns -1 and 1 for the two orders.
        Assert.Equal(new[] { 2, 1, 3, 4 }, Array.ConvertAll(gifts, gift => gift.getSid()));
        OnlineAwardComparator comparator = new OnlineAwardComparator();
        Assert.Equal(-1, comparator.compare(gifts[0], gifts[1]));
        Assert.Equal(1, comparator.compare(gifts[1], gifts[0]));
    }

    [Fact]
    public void ButtonCountsDownThenClaims()
    {
        string shown = Run(Info + "{1700000002,120,[2]}", "open OnlineAwardButton", "show");
        // The current gift is 5000 money with three minutes left, and its icon is 120 high.
        Assert.Contains("lblCount \"5000\"\n        leftLabel \"\"\n      name \"Money\"\n      leftTime \"00:03:00\"", shown);
        Assert.Equal(120, UiManager.Instance.windows[0].GetComponentsInChildren<OnlineAwardButton>(true)[0].good.icon.height);
        Assert.Contains("leftTime \"00:02:57\"", Run("wait 1", "show"));
        // Clicking before the countdown ends sends no request.
        Assert.DoesNotContain("->", Run(Claim + "ok", "click OnlineAwardButton"));
        Assert.Contains("      name \"Money\"\n      get\n", Run("wait 180", "show"));
        Assert.Contains("label \"Gift claimed\"", Run("click OnlineAwardButton", "show"));
        Assert.True(OnlineAwardManager.Instance.isGetAwardBySid(1));
        // With sids 1 to 3 claimed, the current gift is the Red Warrior hero, drawn with a quality
        // effect and no count.
        shown = Run("restart", Login + " hero_road=[11002]", Info + "{1700000000,2000,[1,2,3]}", Claim + "ok", "open OnlineAwardButton", "click OnlineAwardButton", "show");
        Assert.Contains("lblCount \"\"\n        leftLabel \"\"\n        qualityEffectPoint\n      name \"Red Warrior\"", shown);
        Assert.Contains("label \"Gift claimed: a new hero road is open\"", shown);
    }

    [Fact]
    public void RefusedClaimFetchesTheInfoAgain()
    {
        string shown = Run(Info + "{1700000000,2000,[]}", Claim + "full", "open OnlineAwardButton", "click OnlineAwardButton", "show");
        // A refused claim shows the server text and requests get_info again, so sid 2 stays
        // unclaimed.
        Assert.Contains("<- msg=get_award value=full\n-> /yxzh/online_award_port/get_info\n", shown);
        Assert.Contains("content \"full\"", shown);
        Assert.False(OnlineAwardManager.Instance.isGetAwardBySid(2));
    }

    [Fact]
    public void WindowListsUnclaimedGiftsAndClosesWhenNoneLeft()
    {
        string shown = Run(Info + "{1700000002,100,[]}", "open OnlineAwardWindow", "show");
        // Rows are 160 apart. Only gifts whose online time has been reached have an enabled get.
        Assert.Contains("timeLabel \"Online today: 00:01:40\"", shown);
        Assert.Contains("name \"Skill Scroll\"\n        descript \"A scroll for a quick start\"\n        awardTips \"Online 1 min\"\n        get\n", shown);
        Assert.Contains("OnlineAwardItem @(0,-160)", shown);
        Assert.Contains("name \"Red Warrior\"\n        descript \"A hero joins you\"\n        awardTips \"Online 30 min\"\n        get (disabled)", shown);
        Assert.Contains("timeLabel \"Online today: 00:01:43\"", Run("wait 1", "show"));
        // A claimed row is removed and the rest close up, leaving no row at -480.
        shown = Run(Claim + "ok", "click get", "show");
        Assert.DoesNotContain("Skill Scroll", shown);
        Assert.Contains("OnlineAwardItem @(0,-320)", shown);
        Assert.DoesNotContain("-480", shown);
        // The private timers list of TimerManager is read by reflection to count running timers.
        FieldInfo timers = typeof(TimerManager).GetField("timers", BindingFlags.NonPublic | BindingFlags.Instance);
        int running = ((System.Collections.IList)timers.GetValue(TimerManager.Instance)).Count;
        Run("click close", Info + "{1700000002,2000,[1,2,3]}", "open OnlineAwardWindow", "click get");
        Assert.Null(UiManager.Instance.getWindow<OnlineAwardWindow>());
        // Claiming the last unclaimed gift closes the window and leaves one timer fewer.
        Assert.Equal(running - 1, ((System.Collections.IList)timers.GetValue(TimerManager.Instance)).Count);
    }
}
