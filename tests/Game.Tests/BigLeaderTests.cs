/*
 * Exercises BigLeaderManagement through scripted replies on the child_dazhangmen_port path. Each
 * Run scripts a server reply ahead of the BigLeaderFport call that consumes it; the tests then
 * read the singleton's fields or the dumped UI. Good replies fill or update fields and run
 * callbacks, while text replies show a label and leave the fields alone. The rule methods are
 * checked against a set server time. The singleton is shared by every step within a test, so later
 * asserts depend on earlier replies.
 */
using Xunit;

public class BigLeaderTests : GameTest
{
    const string Port = "reply /yxzh/child_dazhangmen_port/";

    BigLeaderManagement big => BigLeaderManagement.Instance;

    [Fact]
    public void PortRepliesFillStateAndRunCallbacks()
    {
        // The second reply is an empty tuple, and the state asserts come after both calls. So an
        // empty get_info still calls back with True but keeps the first reply's values. The
        // reply's sixth element is not among the checked fields; the seventh lands in
        // mHaveBuyCount.
        string got = Run(Port + "get_info value={900,3,1,1000,4,1,2}", "call BigLeaderFport.AccessGetInfo",
            Port + "get_info value={}", "call BigLeaderFport.AccessGetInfo");
        Assert.Equal(2, got.Split("_callback received: True").Length - 1);
        Assert.Equal(new[] { 900, 3, 1, 1000, 4, 2 }, new[] { big.mIntegral, big.mCopperEnhanceTimes, big.mRMBEnhanceTimes, big.mLastChallengeTime, big.mCanChallengeCount, big.mHaveBuyCount });
        // Cleared first so that the later True proves the challenge reply sets it.
        big.mIsCanSweep = false;
        // The challenge reply's value becomes the last challenge time, and the count drops by one,
        // from 4 to 3.
        Run(Port + "challenge value=1700000001", "call BigLeaderFport.AccessChallenge");
        Assert.Equal(new[] { 1700000001, 3 }, new[] { big.mLastChallengeTime, big.mCanChallengeCount });
        Assert.True(big.mIsCanSweep);
        Assert.Contains("[1] {uid=g2 name=Wolves serverName=s2 integral=700}", Run(Port + "rank value={{g1,Iron,s1,900},{g2,Wolves,s2,700}}",
            "call BigLeaderFport.AccessRank", "call RankManagerment.Instance.bigLeaderList"));
        // Enhance and buy_count send their argument as type and num, and both callbacks receive
        // (). reduce_cd passes True and overwrites the last challenge time with its reply value,
        // from 1700000001 to 1000.
        got = Run(Port + "enhance value=ok", "call BigLeaderFport.AccessEnhance 2", Port + "buy_count value=ok", "call BigLeaderFport.AccessBuyCount 1",
            Port + "reduce_cd value=1000", "call BigLeaderFport.AccessReduceCD");
        Assert.Contains("enhance type=2", got);
        Assert.Contains("buy_count num=1", got);
        Assert.Equal(2, got.Split("_callback received: ()").Length - 1);
        Assert.Contains("_callback received: True", got);
        Assert.Equal(1000, big.mLastChallengeTime);
    }

    [Fact]
    public void SweepShowsAwardsPopupAddsThemAndCallsBack()
    {
        // The award triples are prop 71001 x2, money 500 and rmb 30. The totals expect 5000+500
        // money and 300+30 rmb on top of the Login values, with nothing stored under id 0.
        string shown = Run(Port + "sweep value={{challenge_dazhangmen_boss,{{3,71001,2},{1,0,500},{2,0,30}}}}", "call BigLeaderFport.AccessSweep 1", "show");
        Assert.Contains("_callback received: ()", shown);
        Assert.Contains("icon texture=texture/prop/71001\n        lblCount \"x2\"", shown);
        Assert.Contains("icon texture=texture/prop/money\n        lblCount \"x500\"", shown);
        Assert.Equal(new[] { 2, 5500, 330, 0 }, new[] { StorageManagerment.Instance.getPropNum(71001), UserManager.Instance.self.money,
            UserManager.Instance.self.rmb, StorageManagerment.Instance.getPropNum(0) });
        Run("click close");
        Assert.Null(UiManager.Instance.getWindow<AllAwardViewWindow>());
    }

    [Theory]
    [InlineData("get_info", "AccessGetInfo", "_callback received: False")]
    [InlineData("challenge", "AccessChallenge", null)]
    [InlineData("rank", "AccessRank", null)]
    [InlineData("enhance", "AccessEnhance 1", null)]
    [InlineData("buy_count", "AccessBuyCount 1", null)]
    [InlineData("reduce_cd", "AccessReduceCD", "_callback received: False")]
    [InlineData("sweep", "AccessSweep 1", null)]
    public void TextRepliesShowTheTextAndKeepState(string command, string call, string received)
    {
        // Known values are set before the text reply, so the final assert shows that no reply kind
        // changes them.
        big.mCanChallengeCount = 4;
        big.mLastChallengeTime = 1000;
        string shown = Run(Port + command + " value=\"Not now\"", "call BigLeaderFport." + call, "show");
        Assert.Contains("label \"Not now\"", shown);
        if (received == null) Assert.DoesNotContain("received", shown);
        else Assert.Contains(received, shown);
        Assert.Equal(new[] { 4, 1000 }, new[] { big.mCanChallengeCount, big.mLastChallengeTime });
    }

    [Fact]
    public void RulesGiveCooldownCostAndCountsLeft()
    {
        ServerTimeKit.setServerTime(1250);
        big.mLastChallengeTime = 1000;
        // With 250 seconds since the challenge, 350 remain, which fits a 600-second cooldown. A
        // zero last time gives no cooldown and no cost.
        Assert.Equal(new[] { 350, 60 }, new[] { big.getCDTime(), big.getReduceCDCost() });
        Assert.True(big.isCDing());
        big.mLastChallengeTime = 0;
        Assert.Equal(new[] { 0, 0 }, new[] { big.getCDTime(), big.getReduceCDCost() });
        Assert.False(big.isCDing());
        big.mHaveBuyCount = 2;
        // Two bought leaves three, while seven bought gives zero rather than a negative count.
        Assert.Equal(3, big.getCanBuyCount());
        big.mHaveBuyCount = 7;
        Assert.Equal(0, big.getCanBuyCount());
    }

    [Fact]
    public void OpenChecksLevelThenGuildThenTimeShowingOnlyTheFirstFailure()
    {
        const string check = "call BigLeaderManagement.Instance.isOpenBigLeader";
        UserManager.Instance.self.level = 10;
        // Level 10 fails the first check, so only its label shows: no message window and no hours
        // text.
        string shown = Run(check, "show");
        Assert.Contains("False", shown);
        Assert.Contains("label \"Reach level 25 to fight the guild boss\"", shown);
        Assert.DoesNotContain("MessageWindow", shown);
        Assert.DoesNotContain("hours", shown);
        UserManager.Instance.self.level = 30;
        shown = Run(check, "show");
        Assert.Contains("content \"Join a guild first\"", shown);
        Assert.DoesNotContain("hours", shown);
        Assert.False(big.checkBigLeaderLimit());
        // Dismisses the guild message before the guild is joined.
        Run("click buttonOk");
        GuildManagerment.Instance.parseGuild((ErlArray)GameServer.Parse("{g1,Iron}"));
        Assert.True(big.checkBigLeaderLimit());
        Assert.False(big.isBigLeaderNoticeBtnShow());
        // Server time 1250 falls outside the boss hours; 1700050000 falls inside them.
        Assert.Contains("label \"The guild boss is out of its hours\"", Run(check, "show"));
        ServerTimeKit.setServerTime(1700050000);
        Assert.True(big.isBigLeaderNoticeBtnShow());
        Assert.Contains("True", Run(check));
    }

    [Fact]
    public void RankRowReadsUidGuildServerAndIntegral()
    {
        Assert.Contains("uid=g1 guildName=Iron serverName=s1 integral=900", Run("call BigLeaderGuildRankSample.bytesRead {g1,Iron,s1,900}"));
    }
}
