/*
 * Checks the friend filter kept by FilterPlayerManagerment. Adding a uid asks find_friend_filter
 * for the profile. The uid list persists in PlayerPrefs across a restart. Profiles shown come only
 * from server replies. Search mode swaps the shown list for pending friend requests.
 */
using UnityEngine;
using Xunit;

public class FriendFilterTests : GameTest
{
    const string Find = "/yxzh/friends_port/find_friend_filter";

    /// <summary>
    /// One friend request, uid 20009, is added to the login so search mode has a row to show.
    /// </summary>
    public FriendFilterTests() : base(Login + " friend_request=[{20009,Zoe,8,0,h2}]")
    {
    }

    [Fact]
    public void AddCheckCancelKeepEachUidOnceAndSurviveANewStart()
    {
        Run("reply " + Find + " value=[{20001,Bob,20,1,h3}]", "call FilterPlayerManagerment.addFilter 20001",
            "call FilterPlayerManagerment.addFilter 20001", "call FilterPlayerManagerment.addFilter 20002");
        // The stored string is "0000" followed by each uid once, even though 20001 was added
        // twice.
        Assert.Equal("0000#20001#20002", PlayerPrefs.GetString("FilterPlayerData"));
        Assert.Contains("True", Run("call FilterPlayerManagerment.checkIsFilter 20001"));
        string cancel = Run("call FilterPlayerManagerment.cancelFilter 20001", "call FilterPlayerManagerment.checkIsFilter 20001");
        // After 20001 is cancelled, the outgoing request names the one uid left, 20002.
        Assert.Contains("-> " + Find + " type=0 target=20002", cancel);
        Assert.Contains("False", cancel);

        // The restart keeps PlayerPrefs, so 20002 is still filtered, and the one reply fills
        // exactly one profile.
        Run("restart", Login, "reply " + Find + " value=[{20002,Amy,25,0,h5}]");
        Assert.Contains("True", Run("call FilterPlayerManagerment.checkIsFilter 20002"));
        string shown = Run("call FilterPlayerManagerment.getFilterPlayerData");
        Assert.Contains("[0] {uid=20002 name=Amy level=25 vip=0 headIcon=h5}", shown);
        Assert.DoesNotContain("[1]", shown);
    }

    [Fact]
    public void RepliesInARowFillTheProfilesButMineAndSearchModeGivesRequests()
    {
        // A string reply is an error: its text appears in a message window.
        Assert.Contains("content \"No such player\"", Run("reply " + Find + " value=\"No such player\"", "call FilterPlayerManagerment.addFilter 20003", "show"));
        foreach (string profile in new[] { "{20001,Bob,20,1,h3}", "{20002,Amy,25,0,h5}", "{10001,Tester,30,2,h1}" })
        {
            GameServer.SetReply(Find + " value=[" + profile + "]");
            // Substring(1, 5) takes the uid after the brace, so "{20001,Bob,…" gives "20001". The
            // third profile is the player's own uid 10001, and it never appears in the list.
            FilterPlayerManagerment.Instance.addFilter(profile.Substring(1, 5), null);
        }
        string shown = Run("wait 1", "call FilterPlayerManagerment.getFilterPlayerData");
        Assert.Contains("[0] {uid=20001 name=Bob level=20 vip=1 headIcon=h3}\n[1] {uid=20002 name=Amy", shown);
        Assert.DoesNotContain("[2]", shown);
        Assert.Contains("[0] {uid=20009 name=Zoe", Run("call FilterPlayerManagerment.setSearchState true", "call FilterPlayerManagerment.getFilterPlayerData"));
    }
}
