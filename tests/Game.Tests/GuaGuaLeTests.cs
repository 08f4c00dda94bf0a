/*
 * Drives the scratch-card event from the notice window through its screen and sub-windows, against
 * canned lottery_port replies. It covers prize display, the pack, single and multiple scratches,
 * buying, history, and GuaGuaLeFPort error handling. Outgoing requests print as "->" lines and
 * replies as "<-" lines, and the tests match on these. Enter puts each test on the event screen
 * holding a chosen number of tickets.
 */
using Xunit;

public class GuaGuaLeTests : GameTest
{
    /// <summary>
    /// Fetches the live port from FPortManager so a message can be fed to read directly.
    /// </summary>
    GuaGuaLeFPort port
    {
        get { return FPortManager.Instance.getFPort<GuaGuaLeFPort>(); }
    }

    string Enter(int held)
    {
        // held is the first field of the get_info reply, and the screen shows it as "Tickets:
        // held", e.g. {3,20} gives "Tickets: 3".
        return Run("reply /yxzh/lottery_port/get_info value={" + held + ",20}", "open NoticeWindow", "click notice1027", "click _enterButton");
    }

    [Fact]
    public void NoticeWindowListsValidNoticesAndShowsTheScratchCardPage()
    {
        string shown = Run("open NoticeWindow", "click notice1027", "show");
        Assert.Contains("noticeList\n      notice1027\n        textLabel \"Lucky Scratch: 2023-11-14 00:00 to 2023-11-20 23:59\"\n    page", shown);
        Assert.Contains("_activeTimeLabel \"Event time: 2023-11-14 00:00 to 2023-11-20 23:59\"", shown);
        // Prize rows are matched in order. First prize uses redBg and a quality-4 goods frame.
        // Second and third use purpleBg and blueBg.
        Assert.Matches("_bg sprite=redBg(.|\n)*_awardsIndexLabel \"First prize\"\n            _displayContent\n              GoodsView\n"
            + "                backGround sprite=qualityIconBack4\n                icon texture=texture/icon/icon_5001\n                lblCount \"x5\"", shown);
        Assert.Matches("_bg sprite=purpleBg(.|\n)*\"Second prize\"(.|\n)*sprite=blueBg(.|\n)*\"Third prize\"", shown);
        Assert.Contains("content \"A scratch card: scratch it on the event screen\"", Run("click GoodsView", "show"));
        // Entering the event sends get_info carrying the notice sid 1027.
        Assert.Contains("-> /yxzh/lottery_port/get_info sid=1027", Run("click buttonOk", "reply /yxzh/lottery_port/get_info value={3,20}", "click _enterButton"));
        Assert.Contains("held \"Tickets: 3\"", Run("show"));
    }

    [Fact]
    public void ScreenSendsRequestsAndShowsReplies()
    {
        Enter(3);
        string shown = Run("reply /yxzh/lottery_port/get_pack value={{3,71002,2}}", "click pack", "click GoodsView", "show");
        Assert.Contains("-> /yxzh/lottery_port/get_pack sid=1027", shown);
        Assert.Contains("content \"Flame Crystal x2\"", shown);
        shown = Run("click buttonOk", "reply /yxzh/lottery_port/get_awards value={2}", "click shave", "show");
        Assert.Contains("-> /yxzh/lottery_port/get_awards sid=1027", shown);
        // A get_awards value of {2} logs a Second prize row whose goods frame is quality 1.
        Assert.Contains("_descLabel \"11-15 06:13 Second prize\"\n        _logContentRoot\n          GoodsView\n            backGround sprite=qualityIconBack1", shown);
        shown = Run("reply /yxzh/lottery_port/buy_lotter value=ok", "click buy", "click add", "click buttonOk");
        // One "add" from the default count sends num=2. The ok reply then triggers a fresh
        // get_info.
        Assert.Contains("-> /yxzh/lottery_port/buy_lotter sid=1027 num=2\n<- msg=buy_lotter value=ok\n-> /yxzh/lottery_port/get_info", shown);
    }

    [Fact]
    public void PortErrorsShowTheServerTextAndRunNoCallback()
    {
        // An error string reaches no callback, and its text is shown in a message window.
        string shown = Run("reply /yxzh/lottery_port/get_history value=\"Closed\"", "call GuaGuaLeFPort.GetHistory 1027", "show");
        Assert.DoesNotContain("received", shown);
        Assert.Contains("content \"Closed\"", shown);
        // BuyLottery still calls back on error, passing False.
        shown = Run("click buttonOk", "reply /yxzh/lottery_port/buy_lotter value=\"No diamonds\"", "call GuaGuaLeFPort.BuyLottery 1027 1", "show");
        Assert.Contains("callback received: False", shown);
        Assert.Contains("content \"No diamonds\"", shown);
        Run("click buttonOk");
        // A value that is neither a tuple nor a string is reported as "Error: " followed by the
        // message values as JSON.
        ErlKVMessage reply = new ErlKVMessage("/yxzh/lottery_port/get_info");
        reply.addValue("value", new ErlInt(1));
        port.read(reply);
        Assert.Contains("content \"Error: {\"value\":1}\"", Run("show"));
    }

    [Fact]
    public void PickerKeepsCountWithinBoundsAndHandsItOn()
    {
        // With 12 tickets, the picker clamps the count to 1..12. Reduce at 1 stays 1, and slider
        // 0.25 gives 0.25 × 12 = 3. Slider 0 floors at 1, max plus add stays 12 with the slider at
        // 1, and min returns to 1.
        Enter(12);
        Run("click shaveMany");
        Assert.Contains("numberText \"1\"", Run("click reduce", "show"));
        Assert.Contains("numberText \"3\"", Run("slide slider 0.25", "show"));
        Assert.Contains("numberText \"1\"", Run("slide slider 0", "show"));
        Assert.Contains("numberText \"12\"\n    slider value=1", Run("click max", "click add", "show"));
        Assert.Contains("numberText \"11\"", Run("click reduce", "show"));
        Assert.Contains("numberText \"1\"", Run("click min", "show"));
        // Closing the picker sends nothing and removes the window.
        Assert.DoesNotContain("->", Run("click close"));
        Assert.Null(UiManager.Instance.getWindow<GuaGuaLeBuyWindow>());
        Assert.Contains("get_all_awards num=2 sid=1027", Run("click shaveMany", "click add", "click buttonOk"));
        Run("restart", Login);
        Enter(1);
        // With one ticket there is nothing to pick, so no slider is drawn.
        Assert.DoesNotContain("slider", Run("click shaveMany", "show"));
    }

    [Fact]
    public void MultipliersShowEachKeyAndTheTotal()
    {
        Enter(4);
        // Each {key,multiplier} pair fills label x<key> as "X<multiplier>" in key order. The
        // summary reports 4 cards, the held count chosen with max.
        string shown = Run("reply /yxzh/lottery_get_all_port/get_all_awards value={{0,2},{1,3},{2,1},{3,5},{4,2},{5,10}}",
            "click shaveMany", "click max", "click buttonOk", "show");
        Assert.Contains("x0 \"X2\"\n      x1 \"X3\"\n      x2 \"X1\"\n      x3 \"X5\"\n      x4 \"X2\"\n      x5 \"X10\"\n    told \"Scratched 4 cards at once\"", shown);
        Run("click CloseBtn");
        Assert.Null(UiManager.Instance.getWindow<GuaGuaLeDoubleWindow>());
    }

    [Fact]
    public void HistoryShowsOneRowPerEntry()
    {
        Enter(1);
        // Each history entry is one row, and its second field picks the prize. 1 gives First prize
        // with an item icon. 0 gives Consolation prize with money x100.
        string shown = Run("reply /yxzh/lottery_port/get_history value={{1699950000,1},{1699990000,0}}", "click history", "show");
        Assert.Contains("-> /yxzh/lottery_port/get_history sid=1027", shown);
        Assert.Contains("_descLabel \"11-14 16:20 First prize\"\n        _logContentRoot\n          GoodsView\n            backGround sprite=qualityIconBack4\n"
            + "            icon texture=texture/icon/icon_5001", shown);
        Assert.Contains("_descLabel \"11-15 03:26 Consolation prize\"\n        _logContentRoot\n          GoodsView\n            backGround sprite=qualityIconBack1\n"
            + "            icon texture=texture/prop/money\n            lblCount \"x100\"", shown);
        Run("click CloseBtn");
        Assert.Null(UiManager.Instance.getWindow<GuaGuaLeLogWindow>());
    }
}
