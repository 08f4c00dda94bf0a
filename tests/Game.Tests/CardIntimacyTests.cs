/*
 * Checks card affinity. The get_info reply fills CardIntimacyManager's list of card sid and exp,
 * from which the windows show levels, inherit costs and skill tiers. The Cards login string
 * supplies the owned cards and hero road progress. Inheriting sends the main and source sids, then
 * on the refreshed info plays an effect under a locked mask before showing the new level.
 */
using Xunit;

public class CardIntimacyTests : GameTest
{
    const string Cards = " picture=[11001,12001,12002,12003,12004] hero_road=[12011,12012,12013,12014]"
        + " hero_road_conquest=[{12011,2},{12012,2},{12013,2},{12014,1}]";
    const string Info = "reply /yxzh/card_intimacy_port/get_info value=";

    public CardIntimacyTests() : base(Login + Cards)
    {
    }

    [Fact]
    public void InfoBonusesAndCollectedCards()
    {
        // parseInfo merges into the list filled by get_info: 12002 is updated and 12003 added, and
        // the 999 is stored as 290.
        Run(Info + "[{12001,35},{12002,40}]", "call CardIntimacyGetInfoFPort.getInfo", "call CardIntimacyManager.parseInfo [{12002,999},{12003,5}]");
        Assert.Contains("[0] {sid=12001 exp=35}\n[1] {sid=12002 exp=290}\n[2] {sid=12003 exp=5}", Run("call CardIntimacyManager.intimacyList"));
        // A card with no entry yields null from the lookup and zero base attributes from the
        // attribute call.
        Assert.Contains("null", Run("call CardIntimacyManager.getCardintimacyBySid 12004"));
        Assert.Contains("hp=136 attack=65 defecse=0", Run("call CardIntimacyManager.getCardBaseAttributeByCard 12011"));
        Assert.Contains("hp=0 attack=0 defecse=0 magic=0 agile=0", Run("call CardIntimacyManager.getCardBaseAttributeByCard 12004"));
        Assert.Equal("+10%", CardIntimacyConfigManager.Instance.getSample(12001).perAttrChanges[0].getPreAttrValueShow(20));
        Assert.EndsWith("[0] {sid=12001 exp=0}\n[1] {sid=12002 exp=0}\n", Run("call CardIntimacyManager.getAllCardIntimacy"));
        Assert.EndsWith("[0] {sid=12001 exp=0}\n", Run("call CardIntimacyManager.foreachAllCard", "call CardIntimacyManager.intimacyList"));
    }

    [Fact]
    public void InheritMovesTheAffinityThenShowsTheNewLevel()
    {
        string shown = Run(Info + "[{12001,35},{12002,40}]", "open CardIntimacyInhertWindow 12001", "show");
        Assert.Contains("roleViewA\n      texture texture=model/card_12001\n      label \"Sun Knight Lv.4 (35 exp)\"", shown);
        // 300 is held against an inherit cost of 100; after the inherit the label shows 200.
        Assert.Contains("moneyHoldlabel \"300\"\n    moneyCostLabel \"100\"", shown);
        Assert.Contains("grid\n      12002\n        textLabel \"Moon Archer Lv.5 (40 exp)\"\n    close", Run("click buttonFood", "show"));
        shown = Run("click 12002", "click buttonInherit", "show");
        Assert.Contains("-> /yxzh/card_intimacy_port/inherit main=12001 source=12002   (unanswered)", shown);
        Assert.Contains("transferLabel \"Moon Archer gives 40 affinity to Sun Knight\"", shown);
        // The show window is finished by hand, because the request it followed had no reply
        // queued.
        UiManager.Instance.finishWindow(UiManager.Instance.getWindow<CardIntimacyInheritShowWindow>());
        // An ok reply plus refreshed info, with {12001,75}, is queued before inheriting again.
        shown = Run("reply /yxzh/card_intimacy_port/inherit value=ok", Info + "[{12001,75},{12002,0}]", "click buttonInherit", "show");
        Assert.Contains("buttonFood\n      spriteBg\n    roleViewA", shown);
        Assert.Contains("effectPointA\n      Effect/UiEffect/Reinforced_SyntheticTwo", shown);
        Assert.Contains("moneyHoldlabel \"300\"", shown);
        Assert.Contains("superMask", shown);
        Assert.True(MaskWindow.isLocked);
        // After the 2-second effect the mask is released, the source slot is cleared, and the main
        // card shows its new level 8.
        shown = Run("wait 2", "show");
        Assert.DoesNotContain("roleViewB", shown);
        Assert.Contains("label \"Sun Knight Lv.8 (75 exp)\"", shown);
        Assert.Contains("moneyHoldlabel \"200\"", shown);
        Assert.Contains("label \"Sun Knight's affinity is now Lv.8\"", shown);
        Assert.DoesNotContain("superMask", shown);
        // With the main slot emptied, the food button asks for a main card first.
        Assert.Contains("content \"Choose the card that takes the affinity first\"", Run("click buttonMain", "click buttonFood", "show"));
        Assert.Contains("      12001\n", Run("click buttonOk", "click buttonMain", "show"));
        // Three closes produce a single close callback.
        Assert.Equal(1, Run("click close", "click close", "click close").Split("closeCallback received").Length - 1);
    }

    [Fact]
    public void InheritChecksSourceThenMainThenRmbThenTheMax()
    {
        // 12002 at 280 taking 12003's 20 reaches 300, past the 290 top seen in the first test.
        // That triggers the overflow warning.
        Run(Info + "[{12001,290},{12002,280},{12003,20}]", "open CardIntimacyInhertWindow 12001");
        Assert.Contains("content \"Choose the card that gives its affinity\"", Run("click buttonInherit", "show"));
        Run("click buttonOk", "click buttonMain", "click 12002", "click buttonFood", "click 12003");
        // 99 is one short of the 100 needed; at 100 the check moves on to the overflow warning.
        UserManager.Instance.self.rmb = 99;
        string shown = Run("click buttonInherit", "show");
        Assert.Contains("content \"Not enough diamonds. Recharge now?\"", shown);
        Assert.DoesNotContain("->", shown);
        UserManager.Instance.self.rmb = 100;
        shown = Run("click buttonCancel", "click buttonInherit", "show", "click buttonCancel");
        Assert.Contains("content \"Affinity past the top level is lost.\\nGo on?\"", shown);
        Assert.DoesNotContain("->", shown);
        Assert.Contains("-> /yxzh/card_intimacy_port/inherit main=12002 source=12003", Run("click buttonInherit", "click buttonOk"));
    }

    [Fact]
    public void SkillTiersFromTheCurrentOne()
    {
        // 12001 at exp 35 lists from tier 1. 12002 at 200 lists from tier 2, which is marked
        // reached.
        string shown = Run(Info + "[{12001,35},{12002,200}]", "open CardIntimacySkillViewWindow 12001", "show");
        Assert.Contains("label \"Tier 1 (Lv.10): skill up chance 5%\"\n      IntimacySkillItem", shown);
        Assert.Contains("label \"Tier 3 (Lv.30): skill up chance 20%\"\n    close", shown);
        shown = Run("click close", "open CardIntimacySkillViewWindow 12002", "show");
        Assert.Contains("grid\n      IntimacySkillItem\n        label \"Tier 2 (Lv.20): skill up chance 8%\"\n        reached\n", shown);
        Assert.Contains("label \"Tier 3 (Lv.30): skill up chance 16%\"\n    close", shown);
        Assert.Contains("windows: \n", Run("click close", "show"));
    }
}
