/*
 * Tests the pet skill advance and pet show windows. Login gives pet p1 with talent and heaven
 * skills, plus props 71001 ×5 and 71002 ×1. The advance window compares costs with storage and
 * money, sends advance_skill, replaces the skill and returns to the skill window. The show window
 * draws a pet entirely from a get_pet_info reply.
 */
using Xunit;

public class PetTests : GameTest
{
    /// <summary>
    /// Skill pairs are {sid,level}, so {31001,3} shows as Fire Bite Lv.3.
    /// </summary>
    const string Pets = " pets={{p1,41001,150,1,{{31001,3},{31003,2}},{{32001,1}}}} props={{71001,5},{71002,1}}";

    public PetTests() : base(Login + Pets)
    {
    }

    [Fact]
    public void AdvanceShowsBothSkillsAndCostsThenReplacesSkillAndRefreshes()
    {
        string shown = Run("open PetSkillWindow p1", "open PetSkillAdvanceWindow p1 0", "show");
        Assert.Contains("oldSkillName \"Fire Bite\"\n    oldSkillDes \"Lv.3: bites for fire damage\"", shown);
        Assert.Contains("newSkillIconBack sprite=skillBg_5", shown);
        Assert.Contains("newSkillDes \"Lv.3: bites for great fire damage and burns\"", shown);
        // Cost labels read held/needed: 5/2 scrolls, 1/1 crystals and 5000/1000 money.
        Assert.Contains("icon texture=texture/prop/71001\n          leftLabel \"5/2\"", shown);
        Assert.Contains("leftLabel \"1/1\"", shown);
        Assert.Contains("icon texture=texture/prop/money\n          leftLabel \"5000/1000\"", shown);
        Assert.DoesNotContain("(disabled)", shown);
        shown = Run("reply /yxzh/pet_port/advance_skill value=ok", "click buttonEvo", "show");
        // The request carries the pet uid and the old skill sid. On ok only PetSkillWindow
        // remains, and talent 0 becomes 31002.
        Assert.Contains("-> /yxzh/pet_port/advance_skill uid=p1 sid=31001", shown);
        Assert.Contains("windows: PetSkillWindow\n", shown);
        Assert.Contains("skillName \"Inferno Fang Lv.3\"", shown);
        Assert.Equal(31002, StorageManagerment.Instance.getPet("p1").getTalentSkills()[0].sid);
    }

    /// <summary>
    /// Each case falls short by one item: 1 of 2 scrolls, 0 of 1 crystals, or 999 of 1000 money.
    /// </summary>
    [Theory]
    [InlineData(1, 1, 5000)]
    [InlineData(5, 0, 5000)]
    [InlineData(5, 1, 999)]
    public void AdvanceButtonNeedsBothPropsAndMoney(int scrolls, int crystals, int money)
    {
        StorageManagerment.Instance.props[71001] = scrolls;
        StorageManagerment.Instance.props[71002] = crystals;
        UserManager.Instance.self.money = money;
        Assert.Contains("buttonEvo (disabled)", Run("open PetSkillAdvanceWindow p1 0", "show"));
    }

    [Fact]
    public void AdvanceSendsNothingWhenShortAndShowsErrors()
    {
        Run("open PetAttrWindow p1", "open PetSkillAdvanceWindow p1 0");
        // Storage drops after the window opened, so the click sends nothing and leaves the UI
        // unlocked.
        StorageManagerment.Instance.props[71001] = 1;
        Assert.DoesNotContain("->", Run("click buttonEvo"));
        Assert.False(MaskWindow.isLocked);
        StorageManagerment.Instance.props[71001] = 5;
        // An error reply shows the server text beside the pet and skill summary, and the lock is
        // released.
        string shown = Run("reply /yxzh/pet_port/advance_skill value=\"No scrolls\"", "click buttonEvo", "show");
        Assert.Contains("content \"No scrolls\"", shown);
        Assert.Contains("content \"Flame Fox Lv.2/5\\nFire Bite Lv.3", shown);
        Assert.False(MaskWindow.isLocked);
        // Talent index 1 has no advanced form, so the new name is empty and the button is
        // disabled.
        shown = Run("click buttonOk", "click close", "open PetSkillAdvanceWindow p1 1", "show");
        Assert.Contains("newSkillName \"\"", shown);
        Assert.Contains("buttonEvo (disabled)", shown);
    }

    [Fact]
    public void ShowDrawsThePetFromTheServerAndClosesOnce()
    {
        string shown = Run("reply /yxzh/pet_port/get_pet_info value={{p9,41001,450,0,{{31001,3},{31003,2},{31001,1}},{{32001,2}}},"
            + "{{e1,51001},{e2,51003}},{a1,51006},8800,{1200,300,150,90,60}}", "open PetShowWindow p9", "show");
        // The exp label 150/300 drives the bar to 150 / 300 = 0.5. Equipment fills parts 1 and 3,
        // and part 2 is left empty.
        Assert.Contains("cardimage texture=model/pet_41001\n    jobSprite sprite=job_1_2\n    nameLabel \"[00c0ff]Flame Fox\"\n    combatLabel \"8800\"\n"
            + "    quaLabel \"Rare\"\n    hpLabel \"1200\"\n    attLabel \"300\"\n    defLabel \"150\"\n    magLabel \"90\"\n    agiLabel \"60\"\n"
            + "    expLabel \"150/300\"\n    expBar value=0.5\n    stars\n      starList\n        star1\n        star2\n    equipItem\n"
            + "      part1\n        icon texture=texture/equip/51001\n          backGround sprite=qualityIconBack2\n      part2\n      part3\n"
            + "        icon texture=texture/equip/51003", shown);
        Assert.Contains("artifactIconShowItem\n      icon texture=texture/equip/51006", shown);
        // Three talents fill their slots, and the fourth shows a lock.
        Assert.Contains("skillName \"Fire Bite Lv.1\"\n      talent4\n        skillName \"\"\n        lockObj\n    heavenSkills\n"
            + "      heaven1\n        icon texture=texture/skill/32001\n          backGround sprite=skillBg_4\n        skillName \"Blessing\"", shown);
        Assert.Equal("texture/backGround/ChouJiang_BeiJing", UiManager.Instance.backGroundWindow.background.mainTexture.name);
        PetShowWindow win = UiManager.Instance.getWindow<PetShowWindow>();
        win.buttonEventBase(win.transform.Find("close").gameObject);
        win.buttonEventBase(win.transform.Find("close").gameObject);
        // Two close clicks still give one callback: one occurrence splits the output into two
        // parts.
        Assert.Equal(2, Output.Split("closeCallback received").Length);
        // A "none" reply leaves the name empty and does not keep the UI locked.
        shown = Run("reply /yxzh/pet_port/get_pet_info value=none", "open PetShowWindow p0", "show");
        Assert.Contains("nameLabel \"\"", shown);
        Assert.False(MaskWindow.isLocked);
    }
}
