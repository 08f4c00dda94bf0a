/*
 * Covers the chess feature: ChessConfigManager's static data and formulas, ChessFPort requests on
 * wuxiang_chess, how their replies update ChessManagerment, and the attribute window. Some tests
 * call the port directly, so that a lambda can read manager state at the moment the callback runs.
 * This shows the state is updated before the callback.
 */
using UnityEngine;
using Xunit;

public class ChessTests : GameTest
{
    /// <summary>
    /// Fetched on each access, so the checks always use the port instance FPortManager currently
    /// holds.
    /// </summary>
    ChessFPort port
    {
        get { return FPortManager.Instance.getFPort<ChessFPort>(); }
    }

    [Fact]
    public void ConfigGivesPiecesLevelsResonancesAndFormulas()
    {
        Assert.Contains("[2] {chessName=Bishop", Run("call ChessConfigManager.loadAllChessConfig"));
        // The second output line holds the return value; sid 202003 has no sample.
        Assert.Equal("null", Run("call ChessConfigManager.getChessSampleBySid 202003").Split('\n')[1]);
        ChessConfigManager config = ChessConfigManager.Instance;
        Assert.Equal(new[] { 30, 10 }, new[] { config.getMaxLevel(), config.getEvoLevle() });
        Assert.Equal(new[] { 203001, 203002 }, config.getDefaultChessResonanceID());
        ChessSample rook = config.getChessSampleBySid(202001);
        // A Rook at level 12 totals 240 hp, the same value the attribute window shows after
        // levelUpBySid(202001, 12).
        Assert.Equal(240, rook.getTotalAttributeByLevel(12).hp);
        Assert.Equal(75, rook.getIncreaseAttributeByLevel(9).hp);
        Assert.Equal(500, rook.cost[0][0].num);
        Assert.Equal(3.5f, config.getChessResonanceSampleBySid(203001).getTotalEffectByLevel(3).hp);
    }

    [Fact]
    public void PortRepliesFillPiecesAndTalentsAndRunCallbacks()
    {
        // The second reply is empty, and both calls still reach their callback.
        string info = Run("reply /yxzh/wuxiang_chess/get_chess_info value={{202001,9,{3001}}}", "call ChessFPort.AccessGetInfo",
            "reply /yxzh/wuxiang_chess/get_chess_info value={}", "call ChessFPort.AccessGetInfo");
        Assert.Equal(2, info.Split("_callback received").Length - 1);
        Run("reply /yxzh/wuxiang_chess/add_partner value=ok", "reply /yxzh/wuxiang_chess/level_up value=ok");
        int levelSeen = 0;
        // The lambda reads the level inside the callback, so the 10 it sees proves the level is
        // stored before the callback runs.
        port.AccessLevelUpChess(202001, 10, () => levelSeen = ChessManagerment.Instance.levels[202001]);
        Run("call ChessFPort.AccessAddPartner 202001 3002");
        string sent = Output;
        Assert.Contains("-> /yxzh/wuxiang_chess/level_up ChessSid=202001 level=10", sent);
        Assert.Contains("-> /yxzh/wuxiang_chess/add_partner ChessSid=202001 cardSid=3002", sent);
        Assert.Equal(10, levelSeen);
        // 3001 comes from the info reply's partner list and 3002 from the add_partner call.
        Assert.Equal(new[] { 3001, 3002 }, ChessManagerment.Instance.partners[202001]);

        Assert.Contains("203001: 4\n203002: 0", Run("reply /yxzh/wuxiang_chess/get_talent_info value={4}",
            "call ChessFPort.AccessGetTalentInfo", "call ChessManagerment.Instance.talentPoints"));
        Assert.Contains("203001: 0\n203002: 0", Run("reply /yxzh/wuxiang_chess/get_talent_info value={}",
            "call ChessFPort.AccessGetTalentInfo", "call ChessManagerment.Instance.talentPoints"));
        // A text reply to add_talent_point shows an alert yet still runs the callback.
        string points = Run("reply /yxzh/wuxiang_chess/add_talent_point value=\"No points\"", "call ChessFPort.AccessModifyTalentPoint 4,0", "show");
        Assert.Contains("talents=\"4,0\"", points);
        Assert.Contains("content \"No points\"", points);
        Assert.Contains("_callback received", points);
    }

    [Fact]
    public void FightErrorShowsLineClosesTransitionAndRestoresBoard()
    {
        Run("open ChessWindow", "open ChessAttrWindow", "open CloudView");
        // A scene object named BattleScreen. The error path destroys it, which Unity's overloaded
        // == null detects in the final assert.
        GameObject battle = new GameObject("BattleScreen");
        string shown = Run("reply /yxzh/wuxiang_chess/activated_chess value=\"Not ready\"", "call ChessFPort.AccessChessFight 202001", "show");
        // Only ChessWindow and the message line remain, so the attribute window and CloudView were
        // closed.
        Assert.Contains("windows: ChessWindow > MessageLineWindow\n", shown);
        Assert.Contains("label \"Not ready\"", shown);
        Assert.True(battle == null);
    }

    [Fact]
    public void AttrWindowListsPiecesAtHeldLevelAndCloses()
    {
        ChessManagerment.Instance.levelUpBySid(202001, 12);
        string shown = Run("open ChessAttrWindow", "show");
        Assert.Matches("chessName \"Rook\"\\s+subtitle \"Stone Guard\"\\s+hp \"240\"", shown);
        Assert.Matches("ChessAttrPrefab @\\(0,-200\\)\\s+chessName \"Bishop\"\\s+subtitle \"Wise Seer\"\\s+hp \"70\"", shown);
        Assert.False(MaskWindow.isLocked);
        Run("click close");
        Assert.Null(UiManager.Instance.getWindow<ChessAttrWindow>());
    }

    [Fact]
    public void AddPartnerFailuresKeepLocalData()
    {
        string shown = Run("reply /yxzh/wuxiang_chess/add_partner value=\"No card\"", "call ChessFPort.AccessAddPartner 202001 3002", "show");
        Assert.Contains("label \"No card\"", shown);
        Assert.DoesNotContain("received", shown);
        // A text reply clears the pending callback. The numeric reply 7 that follows keeps both
        // callbacks set and adds no partner.
        Assert.Null(port.addPartnerCB);
        Run("reply /yxzh/wuxiang_chess/add_partner value=7", "call ChessFPort.AccessAddPartner 202001 3002");
        Assert.NotNull(port.addPartnerCB);
        Assert.NotNull(port.addPartnetDataCB);
        Assert.False(ChessManagerment.Instance.partners.ContainsKey(202001));
    }
}
