/*
 * Checks BrothersFPort against scripted replies on brothers_port and reads results back from the
 * BrothersConfigManager singleton. Each port method sends one request, whose outgoing line carries
 * its arguments, and runs the supplied callback once its reply arrives. Ok replies pass (). Text
 * replies either raise an alert without calling back or call back with an empty or unchanged
 * result, depending on the method. List and map replies replace the stored collections rather than
 * appending to them.
 */
using Xunit;

public class BrothersTests : GameTest
{
    const string Port = "reply /yxzh/brothers_port/", Call = "call BrothersFPort.";

    BrothersConfigManager bro => BrothersConfigManager.Instance;

    [Theory]
    [InlineData("create_brothers_room", "AccessCreateRoom")]
    [InlineData("go_brothers brothers_name=Oath", "AccrssFinishCreateRoom Oath")]
    [InlineData("leave_room leader_uid=u1", "AccessLeaveCreateRoom u1")]
    [InlineData("invite target_uid=u2", "AccessInviteRole u2")]
    [InlineData("contribute data=\"71001,2\"", "AccessDonateInfo 71001,2")]
    [InlineData("into_brothers_fb fbsid=5", "AccessIntoRoom 5")]
    [InlineData("change_brothers_fb_local old_local=1 new_local=2", "AccessChangeLocal 1 2")]
    [InlineData("leave_brothers_fb", "AccessLeaveRoom")]
    [InlineData("get_wheel_war_report uid=r1", "AccessGetReport r1")]
    [InlineData("sweep fbsid=5 num=3", "AccessSweep 5 3")]
    [InlineData("leave_brothers", "AccessLeaveBrothers")]
    [InlineData("change_leader target_uid=u2", "AccessChangeLeader u2")]
    [InlineData("change_deputy_capitain target_uid=u3", "AccessChangeDC u3")]
    [InlineData("change_brothers_name brothers_name=Iron", "AccessChangeName Iron")]
    [InlineData("change_fb fbsid=6", "AccessChooseFB 6")]
    [InlineData("buy_count num=2", "AccessBuyTimes 2")]
    [InlineData("learn local=3", "AccessLearnSkills 3")]
    [InlineData("brothers_kick_member brothers_member_uid=u3", "AccessKick u3")]
    public void OkReplyRunsTheWaitingCallback(string sent, string call)
    {
        // The reply command is the first word of the sent string, and the full string, parameters
        // included, must appear as the outgoing request line.
        string got = Run(Port + sent.Split(' ')[0] + " value=ok", Call + call);
        Assert.Contains("-> /yxzh/brothers_port/" + sent + "\n", got);
        Assert.Contains("callback received: ()", got);
    }

    [Theory]
    [InlineData("invite", "AccessInviteRole 1")]
    [InlineData("fight_brothers_fb", "AccessFight 5")]
    [InlineData("contribute", "AccessDonateInfo 1")]
    [InlineData("learn", "AccessLearnSkills 3")]
    [InlineData("brothers_sign", "AccessSign")]
    [InlineData("brothers_kick_member", "AccessKick 1")]
    public void TextReplyShowsAnAlertAndCallsNothing(string command, string call)
    {
        // For these six methods a text reply surfaces as message window content, and no callback
        // runs.
        string shown = Run(Port + command + " value=\"Not now\"", Call + call, "show");
        Assert.Contains("content \"Not now\"", shown);
        Assert.DoesNotContain("received", shown);
    }

    [Theory]
    [InlineData("ok", "ok")]
    [InlineData("ok2", "ok2")]
    [InlineData("Full", "false")]
    public void ApplyInvitePassesOkAndOk2OnElseFalse(string reply, string passed)
    {
        // The trailing true goes out as is_world=1. The replies ok and ok2 reach the callback
        // unchanged; any other reply becomes false.
        string got = Run(Port + "apply_invite value=" + reply, Call + "AccessApplyInvite b2 u5 1 true");
        Assert.Contains("brothers_id=b2 target_uid=u5 decision=1 is_world=1", got);
        Assert.Contains("callback received: " + passed + "\n", got);
    }

    [Fact]
    public void GetBrothersFillsInfoAndATextKeepsItButCallsBack()
    {
        // The none reply comes second, yet the info dumped afterwards is still the first reply's.
        // Both calls still run their callback.
        string got = Run(Port + "get_brothers value={b1,Oath,u1,u2,{u1,u2,u3},5}", Call + "AccessGetInfo",
            Port + "get_brothers value=none", Call + "AccessGetInfo", "call BrothersConfigManager.Instance.ServerInfo");
        Assert.Equal(2, got.Split("callback received: ()").Length - 1);
        Assert.Contains("id=b1 name=Oath leader=u1 deputy=u2 members=[u1, u2, u3] fbSid=5", got);
    }

    [Fact]
    public void InviteListReplacesTheInvites()
    {
        // A placeholder invite is added first. Since b1 sits at index 0 afterwards, the reply
        // replaced the list instead of appending to it.
        bro.addInviteInfo(new BrothersInviteInfo());
        string got = Run(Port + "get_invite_list value={{b1,u2,0},{b2,u5,1}}", Call + "AccessGetInviteInfo",
            "call BrothersConfigManager.Instance.inviteList");
        Assert.Contains("[0] {brothersId=b1 uid=u2 isWorld=0}\n[1] {brothersId=b2 uid=u5 isWorld=1}\n", got);
    }

    [Fact]
    public void StorageFillsItsPropsAndItsLogGivesTheLines()
    {
        // Each inner pair is a prop sid and a count, stored in storProps. The log reply's strings
        // reach the callback as a list.
        string got = Run(Port + "get_storage value={{71001,3},{71002,1}}", Call + "AccessStorInfo",
            Port + "get_storage_log value={\"Tester gave 2\",\"Bob took 1\"}", Call + "AccessUserMsgInfo");
        Assert.Contains("callback received: ()", got);
        Assert.Contains("callback received: [Tester gave 2, Bob took 1]", got);
        Assert.Equal(new[] { 3, 1 }, new[] { bro.storProps[71001], bro.storProps[71002] });
        // A text reply to the log request still calls back, with an empty list.
        Assert.Contains("callback received: []", Run(Port + "get_storage_log value=\"No log\"", Call + "AccessUserMsgInfo"));
    }

    [Fact]
    public void StorageWaitsForItsOwnReplyThroughAnotherOk()
    {
        // Two replies are queued for two different requests; the invite is sent first and is
        // answered ok.
        Run(Port + "invite value=ok", Port + "get_storage value={{71001,3}}");
        BrothersFPort port = FPortManager.Instance.getFPort<BrothersFPort>();
        bool filled = false;
        port.AccessInviteRole("u2", () => { });
        // The storage callback checks storProps itself. So filled turns true only if the callback
        // ran after the get_storage reply was applied, not on the invite's ok.
        port.AccessStorInfo(() => filled = bro.storProps.ContainsKey(71001));
        Run("wait 1");
        Assert.True(filled);
    }

    [Fact]
    public void PositionsFillWhoStandsWhere()
    {
        // Leaves a prior entry under slot 3, so the key check shows the reply replaces the map:
        // only slots 1 and 2 remain.
        bro.updateBattleInfo(3, null);
        Assert.Contains("callback received: ()", Run(Port + "get_brothers_fb_position value={{1,{u1,u2}},{2,{}}}", Call + "AccessFightInfo"));
        Assert.Equal(new[] { 1, 2 }, bro.battleInfo.Keys);
        Assert.Equal(new[] { "u1", "u2" }, bro.battleInfo[1]);
        Assert.Empty(bro.battleInfo[2]);
    }

    [Fact]
    public void SignShowsBothAwardGroupsAndClearsThemOnClose()
    {
        // Two groups, each holding one sign entry; both awards appear in the same popup.
        string shown = Run(Port + "brothers_sign value={{{sign,{{3,71001,2}}}},{{sign,{{1,0,500}}}}}", Call + "AccessSign", "show");
        Assert.Contains("callback received: ()", shown);
        Assert.Contains("icon texture=texture/prop/71001\n        lblCount \"x2\"", shown);
        Assert.Contains("icon texture=texture/prop/money\n        lblCount \"x500\"", shown);
        Run("click close");
        // Closing the popup empties the award manager's list.
        Assert.Empty(AllAwardViewManagerment.Instance.getAward());
    }
}
