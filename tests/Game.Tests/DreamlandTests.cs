/*
 * Tests the dreamland bracket, schedule and shop windows against scripted get_group, get_saicheng,
 * get_player and shop replies. The Bracket reply lists nodes as index, uid, name, server and
 * report id, with a card tuple on one node. The window lays these out as DreamlandRolePoint
 * objects, which the tests find through Points. The login adds dreamland={3,2,1} and 300 of prop
 * 73001, the count the shop shows and spends.
 */
using UnityEngine;
using Xunit;

public class DreamlandTests : GameTest
{
    const string Bracket = "reply /yxzh/dreamland_port/get_group value={1,\"\",[{0,10001,Tester,S1,\"\"},{1,20002,Bob,S2,\"\"},{2,30003,Cat,S3,\"\"},"
        + "{3,40004,Dan,S4,\"\"},{4,10001,Tester,S1,r1},{6,10001,Tester,S1,r3,{11001,0,2,1,0}}]}";

    public DreamlandTests() : base(Login + " dreamland={3,2,1} props=[{73001,300}]")
    {
    }

    /// <summary>
    /// Includes inactive children, so hidden nodes are counted too.
    /// </summary>
    DreamlandRolePoint[] Points()
    {
        return UiManager.Instance.getWindow<DreamlandWindow>().points.GetComponentsInChildren<DreamlandRolePoint>(true);
    }

    [Fact]
    public void BracketShowsNodesLinesAndMatches()
    {
        // With argument 5 the window shows the node set with the champion card; without it, as in
        // the next test, it shows the 63-node group layout.
        string shown = Run(Bracket, "open DreamlandWindow 5", "show");
        Assert.Contains("@(-320,20)\n        spriteLight\n        labelName \"Tester\"\n        labelServer \"S1\"\n        btnInfo\n        leftLine_H sprite=line_Arena_1", shown);
        Assert.Contains("@(-320,-20)\n        spriteLight\n        labelName \"Bob\"\n        labelServer \"S2\"\n        btnInfo\n        leftLine_H sprite=line_Arena_2", shown);
        Assert.Contains("\"\"\n        btnHistory\n", shown);
        Assert.Contains("\"\"\n        btnShow\n        guessObj\n", shown);
        Assert.Contains("btnInfo @(0,-85)\n        btnHistory\n        leftLine_H sprite=line_Arena_2\n        leftLine_S sprite=line_Arena_2\n        championObj\n          championTex texture=model/card_11001", shown);
        DreamlandRolePoint[] points = Points();
        // Node 0 (Tester, who also fills node 4) is red, and node 1 (Bob) is green.
        Assert.Equal(Color.red, points[0].spriteLight.color);
        Assert.Equal(Color.green, points[1].spriteLight.color);
        Assert.Equal(Color.red, points[4].rightLine_S.color);
        Assert.Contains("showLeft \"Tester\"\n      showRight \"Bob\"\n      showWinner \"Tester\"", Run("click btnHistory", "show"));
        // Nodes 2 and 3 have no node 5 entry, so their match shows the guess button and an empty
        // winner.
        Assert.Contains("showLeft \"Cat\"\n      showRight \"Dan\"\n      showWinner \"\"", Run("click btnShow", "show"));
        shown = Run("reply /yxzh/dreamland_port/get_player value={Bob,45,12000}", "click btnInfo", "show");
        Assert.Contains("uid=10001", shown);
        Assert.Contains("nameLabel \"Bob\"\n    levelLabel \"45\"\n    combatLabel \"12000\"", shown);
        Run("click close");
        // While isWait is set, btnInfo sends no request and the mask stays unlocked.
        UiManager.Instance.getWindow<DreamlandWindow>().isWait = true;
        Assert.DoesNotContain("->", Run("click btnInfo"));
        Assert.False(MaskWindow.isLocked);
    }

    [Fact]
    public void GroupBracketHasAllNodesAndAnEmptyChampion()
    {
        string shown = Run(Bracket, "open DreamlandWindow", "show");
        Assert.Contains("group=3", shown);
        // 63 = 32+16+8+4+2+1 nodes, the full group tree.
        Assert.Equal(63, Points().Length);
        Assert.Contains("DreamlandRolePoint @(-800,300)", shown);
        Assert.Contains("championObj\n          championTex texture=texture/backGround/noRole", shown);
    }

    [Fact]
    public void RoundsOfGroupAndFinals()
    {
        // Group indices 0-31 are round 0, 32-47 round 1, 48-55 round 2, 56-59 round 3, 60-61 round
        // 4 and 62 round 5. Finals indices 0-3, 4-5 and 6 give rounds 0, 1 and 2.
        int[] group = { 0, 31, 32, 47, 48, 55, 56, 59, 60, 61, 62 };
        int[] rounds = { 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5 };
        for (int i = 0; i < group.Length; i++) Assert.Equal(rounds[i], new DreamlandGroupInfo(1, group[i], null).getGroupRound());
        rounds = new[] { 0, 0, 0, 0, 1, 1, 2 };
        for (int i = 0; i < 7; i++) Assert.Equal(rounds[i], new DreamlandGroupInfo(5, i, null).getFinalsRound());
    }

    [Fact]
    public void ScheduleOpensTheRoundAndReplays()
    {
        // A winner uid of 30003 matches Cat on the right, so win sits at +221. The -1 opponent
        // shows as Nobody, with win at -221.
        string shown = Run("reply /yxzh/dreamland_port/get_saicheng value=[[{1,1,A,S1,B,S2,1,r1}],"
            + "[{1,10001,Tester,S1,Cat,S3,30003,r2},{2,4,Dan,S4,-1,-1,4,\"\"},{3,5,Eve,S5,Fay,S6,\"\",\"\"}]]", "open DreamlandSaiChengWindow", "show");
        Assert.Contains("\"Group 3 schedule\"\n    tapContent\n      tapButtonList\n        1\n        2 (disabled)\n        3\n    content @(0,200)", shown);
        Assert.Contains("\"Match 1\"\n        left_name \"Tester\"\n        left_Server \"S1\"\n        right_name \"Cat\"\n        right_Server \"S3\"\n        win @(221,66)\n        historyBtn\n", shown);
        Assert.Contains("right_name \"Nobody\"\n        right_Server \"\"\n        win @(-221,66)\n      DreamlandSaiChengItem", shown);
        Assert.Contains("right_Server \"S6\"\n    close", shown);
        Assert.Contains("content\n    close", Run("click 3", "show"));
        // historyBtn sends the match's report uid r2 and switches to the battle scene with no
        // windows open.
        shown = Run("click 2", "reply /yxzh/dreamland_port/get_report value={42}", "click historyBtn", "show");
        Assert.Contains("scene: battle\n-> /yxzh/dreamland_port/get_report uid=r2\n<- msg=get_report value={42}\n> show\nwindows: \n", shown);
        Assert.False(MaskWindow.isLocked);
    }

    [Fact]
    public void ShopTabsListGoodsAndBuy()
    {
        // The third value of each entry is the bought count. 2601 at 5 therefore shows Left 0/5
        // with a disabled button.
        string shown = Run("reply /yxzh/shop_port/get_shop value=[{2601,0,5},{2602,0,0},{2603,0,0},{2701,0,1}]", "open DreamlandShopWindow", "show");
        Assert.Contains("73001\n        lblCount \"x1\"\n        leftLabel \"\"\n    num \"x300\"", shown);
        Assert.Matches("\"Flame Crystal\"\n.*\n.*\"80\"\n        limit \"No limit\"\n        buttonScale\n(.|\n)*\"Skill Scroll\"(.|\n)*\"Left 0/5\"\n        buttonScale \\(disabled\\)\n    close", shown);
        Assert.DoesNotContain("Enchant Soul", shown);
        shown = Run("click buttonYuanShen", "show");
        Assert.Contains("73002\n        lblCount \"x1\"\n        leftLabel \"\"\n    num \"x0\"", shown);
        Assert.Contains("\"Enchant Soul\"\n        costIcon texture=texture/prop/73002\n        costNum \"20\"\n        limit \"Left 2/3\"\n        buttonScale\n    close", shown);
        // The refreshed list sets 2601 to 3 bought, leaving 2 to buy.
        Run("reply /yxzh/shop_port/get_shop value=[{2601,0,3}]", "click buttonHuanJingBi");
        Assert.DoesNotContain("->", Run("click buttonScale", "click close"));
        Assert.False(MaskWindow.isLocked);
        // Buying 2 for a total of 100 takes the 73001 count from 300 to 200. It also uses up the
        // limit, 3+2 of 5.
        shown = Run("reply /yxzh/shop_port/buy_goods value=ok", "click buttonScale", "click add", "click add", "show", "click buttonOk", "show");
        Assert.Contains("numLabel \"2\"\n    add\n    priceLabel \"100\"", shown);
        Assert.Contains("sid=2601 num=2", shown);
        Assert.Contains("num \"x200\"", shown);
        Assert.Contains("\"Left 0/5\"\n        buttonScale (disabled)", shown);
        Assert.Contains("\"Bought Skill Scroll x20\"", shown);
    }
}
