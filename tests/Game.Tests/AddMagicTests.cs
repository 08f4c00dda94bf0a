/*
 * Drives the enchant tab of IntensifyEquipWindow by script: reply steps give server answers, open,
 * click and wait act on the UI, and show dumps the UI as text. Each test starts as a logged-in
 * player with five equips. It then checks the dump, the requests sent (lines starting "->") and
 * live fields such as MaskWindow.isLocked.
 */
using Xunit;

public class AddMagicTests : GameTest
{
    /// <summary>
    /// Per the tests below, the tab refuses e4 and e5, and browsing runs from e1 (no left arrow) to
    /// e3 (no right arrow).
    /// </summary>
    const string Equips = " equips={{e1,52001},{e2,52002},{e3,52003},{e4,52004},{e5,51001}}";
    /// <summary>
    /// The second number in these replies is the enchant soul on hand: 25 against the cost of 20
    /// shows "[33A70E]25/20[-]", and 19 shows in red.
    /// </summary>
    const string Affixed = "reply /yxzh/add_magic_port/get_info value={[{1,2,10}],45,8}";
    const string Enchanted = "reply /yxzh/add_magic_port/add_magic value={[{2,3,15},{3,1,8}],25,8}";

    public AddMagicTests() : base(Login + Equips)
    {
    }

    /// <summary>
    /// Reaches the live tab so assertions can read label colours straight from its components.
    /// </summary>
    static AddMagicContent Tab
    {
        get { return UiManager.Instance.getWindow<IntensifyEquipWindow>().addMagicContent; }
    }

    [Fact]
    public void ConfigReadsRow54GroupsAndFormatsValues()
    {
        AddMagicConfigManager config = AddMagicConfigManager.Instance;
        // In order: open level, enchant cost item and amount, wash cost item and amount, minimum
        // quality; the tips text checked later quotes the 20 and the 6.
        Assert.Equal(new[] { 20, 72001, 20, 72002, 5, 6 }, new[] { config.GetOpenLv, config.addMagicCostId, config.GetAddMagicCost(),
            config.washCostId, config.GetWashCost(), config.GetMinQuality() });
        Assert.Equal(2, config.GetGroupCount());
        Assert.Equal(1, config.GetFirstGroupID());
        Assert.Equal("Hunter", config.GetGroupSampleAtSid(2).name);
        Assert.Null(config.GetGroupSampleAtSid(9));
        // The same value 15 is formatted by attribute key: plain, padded with four spaces, or with
        // a percent sign.
        Assert.Equal("15", config.GetValueToStirngByIndex("crit", 15));
        Assert.Equal("    15", config.GetValueToStirngByIndex("fire", 15));
        Assert.Equal("15%", config.GetValueToStirngByIndex("hit", 15));
    }

    [Fact]
    public void EnchantWithoutAffixesSendsDirectlyPlaysEffectsAndShowsColouredAffixes()
    {
        string shown = Run("reply /yxzh/add_magic_port/get_info value={[],25,8}", "open IntensifyEquipWindow e1", "show");
        Assert.Contains("icon texture=texture/equip/52001", shown);
        Assert.DoesNotContain("\n      leftBtn", shown);
        Assert.Contains("rightBtn", shown);
        Assert.DoesNotContain("btn_Refresh", shown);
        Assert.Contains("text_CostNum \"[33A70E]25/20[-]\"", shown);
        // With no affixes yet, the click sends add_magic without asking and locks the mask.
        Assert.Contains("-> /yxzh/add_magic_port/add_magic uid=e1", Run(Enchanted, "click btn_AddMagic"));
        Assert.True(MaskWindow.isLocked);
        Assert.Contains("m_EffectObj\n        Effect/UiEffect/Reinforced_SyntheticTwo", Run("show"));
        shown = Run("show");
        Assert.Contains("pos3\n            Effect/Other/Flash", shown);
        Assert.Contains("sprite_Affix sprite=Crit\n            text_Affix \"\"\n            text_Attribute \"Crit +\"\n            text_NumValue \"15\"", shown);
        Assert.Contains("text_NumValue \"    8\"", shown);
        Assert.Equal(Colors.ADDMAGIC_PURPLE, Tab.m_Affix[0].text_NumValue.color);
        Assert.Equal(Colors.ADDMAGIC_GREEN, Tab.m_Affix[1].text_Affix.color);
        // After one second the mask unlocks and the effects end. The equip now has affixes, so
        // btn_Refresh appears, and the cost line stays 25/20 because the add_magic reply carries
        // 25 again.
        shown = Run("wait 1", "show");
        Assert.False(MaskWindow.isLocked);
        Assert.DoesNotContain("Effect/", shown);
        Assert.Contains("btn_Refresh", shown);
        Assert.Contains("text_CostNum \"[33A70E]25/20[-]\"", shown);
    }

    [Fact]
    public void EnchantWithoutEnoughSoulShowsFuMo3()
    {
        string shown = Run("reply /yxzh/add_magic_port/get_info value={[],19,8}", "open IntensifyEquipWindow e1", "click btn_AddMagic", "show");
        Assert.Contains("text_CostNum \"[FF0000]19/20[-]\"", shown);
        Assert.DoesNotContain("-> /yxzh/add_magic_port/add_magic", shown);
        Assert.Contains("label \"Not enough enchant soul\"", shown);
    }

    [Fact]
    public void EnchantOverAffixesAsksUntilDontRemindIsSet()
    {
        string shown = Run(Affixed, Enchanted, "open IntensifyEquipWindow e2", "click btn_AddMagic", "show");
        // Affixed gives e2 an affix, so the click asks before replacing it instead of sending.
        Assert.DoesNotContain("-> /yxzh/add_magic_port/add_magic", shown);
        Assert.Contains("content \"Enchanting again replaces the affixes. Go on?\"", shown);
        Assert.Contains("-> /yxzh/add_magic_port/add_magic uid=e2", Run("click buttonOk", "wait 2"));
        // The question comes back until noRemind is ticked and confirmed, which sets
        // noShowNotarize; after that a click sends at once.
        Assert.Contains("RefreshOKWindow", Run("click btn_AddMagic", "click noRemind", "show"));
        Assert.Contains("-> /yxzh/add_magic_port/add_magic", Run("click buttonOk", "wait 2"));
        Assert.True(AddMagicManager.Instance.noShowNotarize);
        shown = Run("click btn_AddMagic", "show");
        Assert.Contains("-> /yxzh/add_magic_port/add_magic", shown);
        Assert.DoesNotContain("RefreshOKWindow", shown);
    }

    [Fact]
    public void ArrowsEquipButtonAndTipsBrowseThePlayersEquips()
    {
        string shown = Run(Affixed, "open IntensifyEquipWindow e2", "click rightBtn", "show");
        Assert.Contains("-> /yxzh/add_magic_port/get_info uid=e3", shown);
        Assert.Contains("equipName \"Phoenix Ring\"", shown);
        Assert.DoesNotContain("\n      rightBtn", shown);
        Assert.Contains("uid=e2", Run("click leftBtn"));
        // The first btn_Equip click empties the slot and disables enchanting; the second lists the
        // equips without e4, and picking e1 asks for its info.
        shown = Run("click btn_Equip", "show");
        Assert.DoesNotContain("GoodsView", shown);
        Assert.Contains("btn_AddMagic (disabled)", shown);
        shown = Run("click btn_Equip", "show");
        Assert.Contains("e1\n        textLabel \"Dragon Blade\"", shown);
        Assert.DoesNotContain("e4", shown);
        Assert.Contains("uid=e1", Run("click e1"));
        Assert.Contains("content \"From level 20, equips of quality 6", Run("click btn_FunctionTips", "show"));
        Assert.False(MaskWindow.isLocked);
    }

    [Theory]
    [InlineData("e5")]
    [InlineData("e4")]
    public void LowQualityOrJob3LeavesTheSlotEmpty(string uid)
    {
        // Both uids are refused: nothing is requested, the slot stays empty and enchanting is
        // disabled.
        string shown = Run("open IntensifyEquipWindow " + uid, "show");
        Assert.DoesNotContain("->", shown);
        Assert.DoesNotContain("GoodsView", shown);
        Assert.Contains("btn_AddMagic (disabled)", shown);
    }
}
