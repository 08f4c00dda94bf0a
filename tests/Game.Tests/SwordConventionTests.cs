/*
 * Drives the sword-convention feature end to end through scripted Run commands. Each test queues
 * canned server replies, clicks or calls into the UI and the port, then checks the window dump,
 * the sent request lines and manager state. The constructor logs in holding 1000 of prop 73003,
 * which the shop shows as Sword Tokens and spends, so all token sums start from 1000. In the Info
 * reply, each lineup's fifth field is sent back as cent when betting, and the third lineup's
 * fourth field (77) is its report id.
 */
using Xunit;

public class SwordConventionTests : GameTest
{
    const string Info = "reply /yxzh/fight_guess_port/get_info value=[{1,0,1,-1,150000,0},{2,0,2,-1,250000,200},{3,1,0,77,0,0}]";

    /// <summary>
    /// The exchange list marks 11801 as used once, which leaves the 2 of 3 that the shop and picker
    /// show for it.
    /// </summary>
    public SwordConventionTests() : base("reply /yxzh/login_port/login user={10001,T,30,2,0,0} time=1700900000 guide=0 props=[{73003,1000}] exchange=[{11801,1},{11803,1}]")
    {
        // Every test starts on this feature's notice page, so the entry buttons below can be
        // clicked without more navigation.
        Run("open NoticeWindow", "click notice1050");
    }

    [Fact]
    public void EntryPageShowsPrizesAndOpensScreenOnlyOnSuccess()
    {
        string shown = Run("show");
        Assert.Equal("texture/backGround/swordConventionBg", UiManager.Instance.backGroundWindow.background.mainTexture.name);
        Assert.Contains("_scrollBg texture=texture/backGround/JuanZhouBg\n        _title texture=texture/swordConvention/title", shown);
        Assert.Contains("texture/prop/money\n            lblCount \"x10000\"", shown);
        Assert.All(UiManager.Instance.getWindow<NoticeWindow>().page.GetComponentsInChildren<GoodsView>(false), v => Assert.Equal(0.65f, v.transform.localScale.x));
        // A get_info reply that is not a list (Closed) must bring up a MessageWindow and keep the
        // screen shut. buttonOk closes that message before the real Info reply is queued.
        Assert.Contains("NoticeWindow > MessageWindow", Run("reply /yxzh/fight_guess_port/get_info value=Closed", "click _enterButton", "show"));
        Assert.Contains("(NoticeWindow) > SwordConventionWindow", Run("click buttonOk", Info, "click _enterButton", "show"));
        Assert.Contains("NoticeWindow > SwordConventionShopWindow", Run("click close", "click _shopButton", "show"));
    }

    [Fact]
    public void PortSendsRequestsAndRoutesReplies()
    {
        // Guess passes the npc id, amount and cent straight into start_guess, and the reply value
        // goes back to the caller's callback.
        string shown = Run("reply /yxzh/fight_guess_port/start_guess value={700}", "call SwordConventionFPort.Guess 2 300 250000",
            "reply /yxzh/fight_guess_port/get_report value=ok", "call SwordConventionFPort.GetBattleReport 77");
        Assert.Contains("start_guess npc_id=2 value=300 cent=250000\n<- msg=start_guess value={700}\ncallback received: {700}", shown);
        Assert.Contains("get_report report_id=77\n<- msg=get_report value=ok\ncallback received: True", shown);
        // A Closed reply to get_history must not reach the callback; the player sees it as a
        // message instead.
        shown = Run("reply /yxzh/fight_guess_port/get_history value=Closed", "call SwordConventionFPort.GetGuessLog", "show");
        Assert.DoesNotContain("received", shown);
        Assert.Contains("content \"Closed\"", shown);
        // Feeding read a reply whose value is a bare int takes the error path, which shows the
        // value serialized as JSON.
        ErlKVMessage reply = new ErlKVMessage("/yxzh/fight_guess_port/get_info");
        reply.addValue("value", new ErlInt(1));
        FPortManager.Instance.getFPort<SwordConventionFPort>().read(reply);
        Assert.Contains("content \"Error: {\"value\":1}\"", Run("show"));
    }

    [Fact]
    public void ScreenShowsLineupsTakesBetsAndShowsOddsLogReportAwards()
    {
        // Lineup 1 has cent 150000, shown as rate 1.5, so the rate is cent divided by 100000; the
        // 2.5 and 3.1 below follow the same rule.
        string shown = Run(Info, "click _enterButton", "show");
        Assert.Contains("\"52000\"\n        mainCard texture=texture/card/11002\n        cards \"Red Warrior Lv.40 5*, Blue Mage Lv.38 4*, Gold Knight Lv.35 3*\"\n"
            + "        beasts \"Herb Sage Lv.10\"\n        skill \"Holy Strike Lv.2\"\n        rate \"1.5\"", shown);
        Assert.Contains("\"????\"", shown);
        Assert.Contains("win\n        report3", shown);
        // Slider 0.42 lands on 500, a multiple of the 100 step. The bet reply 700 becomes the
        // shown bet, and tokens drop from 1000 to 500.
        shown = Run("reply /yxzh/fight_guess_port/start_guess value={700}", "click support2", "slide _slider 0.42", "click OkBtn", "show");
        Assert.Contains("start_guess npc_id=2 value=500 cent=250000", shown);
        Assert.Contains("rate \"2.5\"\n        bet \"700\"", shown);
        Assert.Equal(500, SwordConventionManagement.Instance.CurrencyNum);
        // get_cent moves lineup 2 from 250000 to 310000, so its rate becomes 3.1.
        shown = Run("reply /yxzh/fight_guess_port/get_cent value=[{2,310000}]", "click odds",
            "reply /yxzh/fight_guess_port/get_history value=[{2,500,250000}]", "click log",
            "reply /yxzh/fight_guess_port/get_awards value=[{3,71001,2}]", "click awards", "show");
        Assert.Contains("rate \"3.1\"", shown);
        Assert.Contains("logLabel \"Lineup 2: 500 at x2.5\"", shown);
        Assert.Contains("AllAwardViewWindow\n    grid\n      GoodsView", shown);
        Assert.Contains("report_id=77\n<- msg=get_report value=ok\nscene: battle", Run("click close", "reply /yxzh/fight_guess_port/get_report value=ok", "click report3"));
    }

    [Fact]
    public void ShopListsExchangesAndExchanges()
    {
        // Removing 500 tokens leaves 500 of the 1000 given at login.
        string shown = Run("call StorageManagerment.Instance.addProp 73003 -500", "open SwordConventionShopWindow", "show");
        Assert.Contains("_currencyValueLabel \"Sword Tokens: 500\"", shown);
        Assert.Contains("\"Left [33A70E]2[-]/3\"\n        _costIcon texture=texture/prop/73003\n        _priceLabel \"200\"", shown);
        Assert.Contains("\"No limit\"", shown);
        Assert.Contains("[FF0000]0[-]/1\"\n        _costIcon texture=texture/prop/73003\n        _priceLabel \"100\"\n        _mask\n        _buyLabel", shown);
        Assert.Contains("\"Exchange for Skill Scroll?\"", Run("click 0000000001", "click buttonOk", "show"));
        // Item 0000000001 is sid 11801 at 200 each with 2 left. The picker defaults to 2 (500/200
        // allows 2, and 2 are left), so num=2 costs 400 and leaves 100. That is below the 200
        // price, which then turns red.
        shown = Run("reply /yxzh/exchange_port/exchange value=ok", "click buttonOk", "show");
        Assert.Contains("exchange sid=11801 num=2", shown);
        Assert.Contains("Sword Tokens: 100", shown);
        Assert.Contains("_priceLabel \"[FF0000]200\"\n        _mask", shown);
        Assert.Contains("label \"Exchanged\"", shown);
        Assert.Equal(2, StorageManagerment.Instance.getPropNum(71001));
        // After a 5-second wait, closing the shop fires the onFinishWindow callback.
        Assert.Contains("onFinishWindow received", Run("wait 5", "click close"));
    }

    [Fact]
    public void ShopPickerMaxIsAffordableOrLeft()
    {
        // With 1000 tokens, item 1 could be bought 5 times, but only 2 are left, so the picker
        // stops at 2 and prices it at 400.
        Assert.Contains("numLabel \"2\"\n    add\n    priceLabel \"400\"", Run("open SwordConventionShopWindow", "click 0000000001", "show"));
        Assert.Contains("numLabel \"2\"", Run("click close", "call StorageManagerment.Instance.addProp 73003 100", "click 0000000002", "show"));
        // At 1100 - 700 = 400 tokens, the second item cannot be bought even once, so a refusal
        // appears instead of the picker.
        Assert.Contains("\"Not enough Sword Tokens\"", Run("click close", "call StorageManagerment.Instance.addProp 73003 -700", "click 0000000002", "show"));
    }

    [Fact]
    public void BetWindowRoundsToStepAndHandsAmountOn()
    {
        Run(Info, "click _enterButton", "click support1");
        // The bet window opens at the 100 minimum, with the slider at 0.1 of the 1000-token
        // maximum.
        Assert.Contains("_tipsLabel \"Bet at least 100 Sword Token\"\n    _slider value=0.1\n    _showLabel \"100\"", Run("show"));
        // Command and expected amount come in pairs. Add and Reduce move by the 100 step, and Max
        // and Min jump to 1000 and 100.
        string[] steps = { "slide _slider 0.42", "500", "click AddBtn", "600", "click ReduceBtn", "500", "click MaxBtn", "1000", "click MinBtn", "100" };
        for (int i = 0; i < steps.Length; i += 2) Assert.Contains("_showLabel \"" + steps[i + 1] + "\"", Run(steps[i], "show"));
        // OK sends the amount with lineup 1's cent of 150000 and closes the bet window.
        Assert.Contains("npc_id=1 value=100 cent=150000", Run("click OkBtn"));
        Assert.Null(UiManager.Instance.getWindow<SwordConventionSupportWindow>());
    }
}
