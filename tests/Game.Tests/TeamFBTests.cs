/*
 * Exercises the team-dungeon lobby through scripted replies and clicks. It covers room-list
 * rendering, the filter dialog and its PlayerPrefs storage, quick join, buying attempts and
 * reconnect. The get_rooms value holds attempts left (of 5), cheers used, cheer points and a
 * fourth count that gates buying, then the room list, so tests vary these counts by string
 * replacement on Rooms. Each room tuple carries id, dungeon sid, leader, member count and a lock
 * flag.
 */
using UnityEngine;
using Xunit;

public class TeamFBTests : GameTest
{
    const string Rooms = "reply /yxzh/teamfb_port/get_rooms value={3,2,40,0,[{r7,95001,Bob,2,0},{r8,95002,Cat,1,1}]}";
    const string Empty = "reply /yxzh/teamfb_port/get_rooms value={5,2,40,0,[]}";

    public TeamFBTests() : base(Login + " army={1,{{1,{11001,0,11006}}}}")
    {
    }

    [Fact]
    public void LobbyShowsCountsRoomsBossesAwardAndTeam()
    {
        // Opening with 95001 selects that dungeon, and the room counter reads 2 of 20.
        string shown = Run(Rooms, "open TeamFBTeamWindow 95001", "show");
        Assert.Contains("challengTimes \"3 / 5\"\n    cheerTimes \"2 / 3\"\n    cheerPoint \"40 / 100\"\n    roomLabel \"2 / 20\"", shown);
        // Cat's room has lock flag 1, so its lock icon shows.
        Assert.Contains("missionLabel \"Frost Keep\"\n        leaderLabel \"Cat\"\n        memberLabel \"1\"\n        lockObj\n", shown);
        Assert.Contains("texture/card/11005\n        leftLabel \"\"\n    roomContent", shown);
        shown = Run("click 0000000000", "show");
        Assert.Contains("BiwuBossInfoWindow\n    grid\n      GoodsView\n        backGround sprite=qualityIconBack3\n        icon texture=texture/card/11004", shown);
        Assert.Contains("texture/card/11002", shown);
        // Clicking the second entry must leave only the lobby open and must not leave the input
        // mask locked.
        Assert.Contains("windows: TeamFBTeamWindow\n", Run("click close", "click 0000000001", "show"));
        Assert.False(MaskWindow.isLocked);
        shown = Run("click btnAward", "show");
        Assert.Contains("texture/prop/rmb\n        lblCount \"x100\"", shown);
        Assert.Contains("texture/prop/71001\n        lblCount \"x2\"", shown);
        shown = Run("click close", "click btnEdit", "show");
        Assert.Contains("windows: (TeamFBTeamWindow) > TeamEditWindow", shown);
        Assert.Contains("texture/card/11006\n        leftLabel \"\"\n        starsObjs\n        jobSprite sprite=job_5", shown);
    }

    [Fact]
    public void NoRoomMarkFilterAndRefresh()
    {
        // An empty list shows 0 / 20 and the no-room placeholder.
        Assert.Contains("roomLabel \"0 / 20\"", Run(Empty, "open TeamFBTeamWindow 95001", "show"));
        Assert.Contains("roomContent\n    noRoomObj\n", Output);
        // Toggle 15_3 drops room 3 from the default 1..5, and 16_2 drops seat 2 from 1,2. The
        // choice is saved as the room, seat and password lists joined by '#'.
        string sent = Run("click buttonSift", "click 15_3", "click 16_2", "click buttonOk");
        Assert.Contains("room=\"1,2,4,5\" seat=1 password=\"1,0\"", sent);
        Assert.Equal("1,2,4,5#1#1,0", PlayerPrefs.GetString("room"));
        // Refresh reuses the saved filter.
        Assert.Contains("room=\"1,2,4,5\" seat=1", Run("click btnRufresh"));
        // A saved value of "0" falls back to the full default filter.
        PlayerPrefs.SetString("room", "0");
        Assert.Contains("room=\"1,2,3,4,5\" seat=\"1,2\" password=\"1,0\"", Run("click btnRufresh"));
        Assert.False(MaskWindow.isLocked);
    }

    [Fact]
    public void SavedFilterFillsTheDialog()
    {
        // Saved "1,2#1#0" must switch on 15_1, 15_2 and 16_1, pick 17_0, and load [1,2] into the
        // first sift condition.
        PlayerPrefs.SetString("room", "1,2#1#0");
        string shown = Run(Empty, "open TeamFBTeamWindow 95001", "click buttonSift", "show");
        Assert.Contains("15_1 sprite=toggle_on\n      15_2 sprite=toggle_on\n      15_3 sprite=toggle_off", shown);
        Assert.Contains("16_1 sprite=toggle_on\n      16_2 sprite=toggle_off\n      17_1 sprite=toggle_off\n      17_0 sprite=toggle_on", shown);
        Assert.Equal(new[] { 1, 2 }, TeamFBConfigManager.Instance.sc.siftConditionArr[0].conditions);
    }

    [Fact]
    public void QuickJoinOpensTheRoom()
    {
        // Quick join for dungeon 1 with no matching room is refused.
        Assert.Contains("No dungeon to join", Run("open TeamFBTeamWindow 1", "click btnOneKey", "show"));
        // With 0 attempts left in the reply, quick join is refused.
        Run("click buttonOk", "click closeButton", "reply /yxzh/teamfb_port/get_rooms value={0,2,40,0,[{r7,95001,Bob,2,0}]}", "open TeamFBTeamWindow 95001");
        Assert.Contains("No attempts left", Run("click btnOneKey", "show"));
        // With 3 attempts, quick join sends the selected sid and opens the room from the fast_join
        // reply.
        string shown = Run(Rooms, "reply /yxzh/teamfb_port/fast_join value={r7,95001,Bob,3,0}", "click btnRufresh", "click btnOneKey", "show");
        Assert.Contains("-> /yxzh/teamfb_port/fast_join sid=95001", shown);
        Assert.Contains("TeamFBRoomWindow\n    room\n      missionLabel \"Bone Crypt\"\n      leaderLabel \"Bob\"\n      memberLabel \"3\"", shown);
    }

    [Fact]
    public void BuyingAddsAttempts()
    {
        // With the fourth count at 1, the picker offers one attempt for 40 diamonds.
        string shown = Run(Rooms.Replace("40,0", "40,1"), "open TeamFBTeamWindow 95001", "click btnAddTimes", "show");
        Assert.Contains("numLabel \"1\"\n    add\n    priceLabel \"40\"\n    buttonOk\n    close\n    icon texture=texture/icon/icon_87\n    unitIcon texture=texture/prop/rmb", shown);
        // A buy reply of 1 raises attempts from 3 to 4 and takes 40 diamonds, leaving 260.
        shown = Run("reply /yxzh/teamfb_port/buy_times value=1", "click buttonOk", "show");
        Assert.Contains("-> /yxzh/teamfb_port/buy_times num=1", shown);
        Assert.Contains("challengTimes \"4 / 5\"", shown);
        Assert.Contains("\"Bought 1 attempts\"", shown);
        Assert.Equal(260, UserManager.Instance.self.rmb);
        UserManager.Instance.self.vipLevel = 3;
        Assert.Contains("No more buys today", Run("click buttonOk", "reply /yxzh/teamfb_port/buy_times value=0", "click btnAddTimes", "click buttonOk", "show"));
        // With 10 diamonds, the 40 price is refused locally, so no buy_times request is sent.
        UserManager.Instance.self.rmb = 10;
        shown = Run("click btnAddTimes", "click buttonOk", "show");
        Assert.DoesNotContain("buy_times", shown);
        Assert.Contains("Not enough diamonds", shown);
    }

    [Fact]
    public void BuyRefusals()
    {
        // Empty reports 5 attempts, already the maximum of 5.
        Assert.Contains("Attempts are already full", Run(Empty, "open TeamFBTeamWindow 95001", "click btnAddTimes", "show"));
        // A fourth count of 2 at the default VIP level asks for a higher VIP level.
        Assert.Contains("A higher VIP level", Run(Rooms.Replace("40,0", "40,2"), "click btnRufresh", "click btnAddTimes", "show"));
        // Even VIP 9 is refused once 4 buys are recorded.
        UserManager.Instance.self.vipLevel = 9;
        TeamFBConfigManager.Instance.buyed = 4;
        Assert.Contains("No more buys today", Run("click buttonCancel", "click btnAddTimes", "show"));
    }

    [Fact]
    public void ReconnectGoesBackIntoTheRoomOrReloads()
    {
        // The queued get_my_room reply is used by the next reconnect.
        Run(Empty, "open TeamFBTeamWindow 95001", "reply /yxzh/teamfb_port/get_my_room value=-1");
        // -1 means no room, so the lobby reloads its list.
        Assert.Contains("<- msg=get_my_room value=-1\n-> /yxzh/teamfb_port/get_rooms", Run("reconnect"));
        // A room id makes reconnect rejoin that room with password -1 and open it over the lobby.
        string shown = Run("reply /yxzh/teamfb_port/get_my_room value=r7", "reply /yxzh/teamfb_port/into_room value={r7,95001,Bob,3,0}", "reconnect", "show");
        Assert.Contains("-> /yxzh/teamfb_port/into_room id=r7 password=-1", shown);
        Assert.Contains("windows: (TeamFBTeamWindow) > TeamFBRoomWindow", shown);
    }
}
