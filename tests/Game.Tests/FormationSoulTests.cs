/*
 * Checks the formation spirit windows with a login holding three spirits, with 3001 and 3002
 * placed. s1 is at level 5 and locked, s2 at level 3 and unlocked, and s3 at level 0. The reset
 * window refunds growth for diamonds after the lock and cost confirmations. The detail window
 * colours each bond by whether the placed spirits meet it.
 */
using UnityEngine;
using Xunit;

public class FormationSoulTests : GameTest
{
    const string Souls = " formation_souls=[{s1,3001,5,1,1,2,[{attr,front,attack,30},{skill,31001}]},{s2,3002,3,0,0,1,[]},{s3,3003,0,0,0,1,[]}] formation_soul_position=[3001,3002]";

    public FormationSoulTests() : base(Login + Souls)
    {
    }

    [Fact]
    public void PictureBookFillsEachTabOnceByBondCount()
    {
        // Tabs group spirits by bond count, and each spirit is listed once in its tab.
        Assert.Contains("mTwoContent\n      Vermilion Bird texture=texture/icon/icon_3003\n      Black Tortoise @(200,0) texture=texture/icon/icon_3004\n    close",
            Run("open FormationSoulPictureWindow", "show"));
        Assert.Contains("mThreeContent\n      White Tiger texture=texture/icon/icon_3002\n    close", Run("click btnThree", "show"));
        Assert.Contains("mFourContent\n      Azure Dragon texture=texture/icon/icon_3001\n    close", Run("click btnFour", "show"));
        Assert.Contains("Black Tortoise @(200,0) texture=texture/icon/icon_3004\n    close", Run("click btnTwo", "show"));
        // Output holds everything printed across the tab switches, so Qilin appears on none of
        // them.
        Assert.DoesNotContain("Qilin", Output);
        Assert.Contains("windows: \n", Run("click close", "show"));
    }

    [Fact]
    public void RulesOpenUnlockedAndClose()
    {
        Assert.Contains("closeBtn", Run("open FormationSoulRuleWindow", "show"));
        Assert.Contains("windows: \n", Run("click closeBtn", "show"));
    }

    [Fact]
    public void ResetShowsRefundsAsksForALockedSpiritAndResets()
    {
        string shown = Run("open FormationSoulReturnWindow s1", "show");
        Assert.Contains("mSprSoulBg sprite=qualityIconBack4\n        mTextureSoulIcon texture=texture/icon/icon_3001\n        mLabLevel \"Lv.5\"\n        mLabName \"Azure Dragon\"", shown);
        // The refund for s1 at Lv.5 is 2500, 20 and 1 of three items, and the reset costs 50
        // diamonds.
        Assert.Contains("getPre_0 texture=texture/icon/icon_35\n        getPre_1 texture=texture/icon/icon_18\n        getPre_2 texture=texture/icon/icon_71001\n"
            + "      mLabGet\n        get0 \"x2500\"\n        get1 \"x20\"\n        get2 \"x1\"\n    btnSure\n      costLabel \"50\"", shown);
        Assert.Contains("propName \"[00c0ff]Skill Scroll\"", Run("click getPre_2", "show"));
        Run("click close", "reply /yxzh/formation_soul_port/back value=ok");
        // s1 is locked, so a lock confirmation comes before the cost confirmation.
        Assert.Contains("This spirit is locked. Reset it anyway?", Run("click btnSure", "show"));
        Assert.Contains("Reset this spirit for 50 diamonds?", Run("click buttonOk", "show"));
        shown = Run("click buttonOk", "show");
        Assert.Contains("-> /yxzh/formation_soul_port/back uid=s1\n", shown);
        Assert.Contains("windows: MessageWindow\n  MessageWindow\n    content \"Spirit reset: its growth is refunded\"", shown);
        FormationSoul soul = StorageManagerment.Instance.getFormationSoulByUid("s1");
        // After the reset both the level and the evo level are zero.
        Assert.Equal(0, soul.level + soul.evoLevel);
    }

    [Fact]
    public void AddChoosesAResettableSpiritAndUnloadEmptiesTheSlot()
    {
        // Without an argument the slot starts empty. The chooser lists only resettable spirits, so
        // s3 at level 0 is left out.
        string shown = Run("open FormationSoulReturnWindow", "click btnAdd", "show");
        Assert.Contains("grid\n      s1\n", shown);
        Assert.DoesNotContain("s3", shown);
        Run("click s1", "click btnUnload", "click btnAdd");
        shown = Run("click s2", "show");
        Assert.Contains("mLabName \"White Tiger\"", shown);
        // s2 refunds only the first item, 900, and leaves the other two slots blank.
        Assert.Contains("getPre_0 texture=texture/icon/icon_35\n        getPre_1\n        getPre_2\n      mLabGet\n        get0 \"x900\"\n        get1 \"\"\n        get2 \"\"", shown);
        Assert.Contains("mObjSoulContent\n      btnAdd\n", Run("click btnUnload", "show"));
        Run("restart", Login + " formation_souls=[{s3,3003,0,0,0,1,[]}]", "open FormationSoulReturnWindow");
        // A login whose only spirit is s3 leaves nothing to choose.
        Assert.Contains("content \"No spirit can be reset\"", Run("click btnAdd", "show"));
    }

    [Fact]
    public void ResetNeedsTheRmbAndAResettableSpirit()
    {
        // 20 diamonds against the 50 cost: the request is never sent, and OK opens VipWindow.
        Run("restart", Login.Replace("5000,300", "5000,20") + Souls, "reply /yxzh/formation_soul_port/back value=ok", "open FormationSoulReturnWindow s2", "click btnSure");
        string shown = Run("click buttonOk", "show");
        Assert.Contains("content \"Not enough diamonds. Recharge?\"", shown);
        Assert.DoesNotContain("-> /yxzh/formation_soul_port", shown);
        Assert.Contains("> VipWindow", Run("click buttonOk", "show"));
        Run("click close");
        // Dropping s2 to level 0 makes it non-resettable. With only 20 diamonds the refusal shown
        // is the resettable one, so that check comes before the cost check.
        StorageManagerment.Instance.getFormationSoulByUid("s2").level = 0;
        Assert.Contains("content \"This spirit cannot be reset\"", Run("click btnSure", "show"));
    }

    [Fact]
    public void DetailShowsTheSpiritAndItsBondsAndTogglesTheLock()
    {
        string shown = Run("open FormationSoulShowWindow s1", "show");
        Assert.Contains("mSprBg sprite=skillBg_4\n    mTextureIcon texture=texture/icon/icon_3001\n    mLabLevel \"Lv.5\"\n    mLabName \"Azure Dragon\"\n    mLabHp \"+150\"\n"
            + "    mLabAttack \"+30\"\n    mLabDefence \"+20\"\n    mLabMagic \"+15\"\n    mLabAgile \"+10\"\n    button_Lock\n      lockSprite sprite=starSoul_locked", shown);
        Assert.Contains("fetter2 @(200,0)\n    page1\n      cond1 \"Dragon and Tiger: place Azure Dragon and White Tiger\"\n      effect1 \"Attack+50\"", shown);
        // The extra effects list attribute bonuses with their position, and skills with their
        // level text.
        Assert.Contains("\"1. [Front]Attack+30\"\n      FormationSoulDetailAddtionalItem\n        mLabDesc \"2. Lv.1: bites for fire damage\"", shown);
        Assert.Contains("effect2 \"HP+200Attack+5%\"", Run("click fetter2", "show"));
        shown = Run("reply /yxzh/formation_soul_port/lock value=ok", "click button_Lock", "show");
        // The lock request sends state=1 and the sprite turns to the unlocked one; clicking again
        // shows Spirit locked.
        Assert.Contains("-> /yxzh/formation_soul_port/lock uid=s1 state=1\n", shown);
        Assert.Contains("lockSprite sprite=starSoul_unlock", shown);
        Assert.Contains("label \"Spirit unlocked\"", shown);
        Assert.Contains("label \"Spirit locked\"", Run("click button_Lock", "show"));
    }

    [Fact]
    public void BondIsGreenWhenThePlacedSpiritsMeetItGreyWhenNotDarkForAnother()
    {
        Run("open FormationSoulShowWindow s1");
        FormationSoulShowWindow win = UiManager.Instance.getWindow<FormationSoulShowWindow>();
        // Dragon and Tiger is met by the placed 3001 and 3002, so it is green; the second bond is
        // not met, so it is grey.
        Assert.Equal(new Color(0.14f, 0.75f, 0f), win.mLabEffects[0].color);
        Assert.Equal(new Color(0.39f, 0.39f, 0.39f), win.mLabEffects[1].color);
        // A spirit given inline rather than from storage gets the dark colour on its first bond.
        Run("open FormationSoulShowWindow {x9,3001,2,0,0,1,[]}");
        Assert.Equal(new Color(0.21f, 0.19f, 0.18f), UiManager.Instance.getWindow<FormationSoulShowWindow>().mLabEffects[0].color);
    }
}
