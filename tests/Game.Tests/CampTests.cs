/*
 * Drives the legion hall donation view with a login that has already used 3 donations of kind 1
 * and holds 120 exploit. It checks the counter, the confirmation text, and the refusals for
 * missing money, missing rmb and the daily limit.
 */
using Xunit;

public class CampTests : GameTest
{
    const string Hall = "open CampLegionHallContent";

    public CampTests() : base(Login + " camp_donate=[{1,3}] camp_exploit=120")
    {
    }

    [Fact]
    public void DonationCountsUpTellsTheHallAndStopsAtTheLimit()
    {
        // The donate reply is queued before the click, so the later buttonOk finds it.
        string shown = Run("reply /yxzh/camp_port/donate value=ok", Hall, "click btn", "show");
        Assert.Contains("addExploitLabel \"3/5\"\n          btnShow\n            btn\n", shown);
        Assert.Contains("content \"Donate 1000Money to the legion? You get: 10Legion elite\\n1Skill Scroll\\n\"", shown);
        Assert.DoesNotContain("->", Run("click buttonCancel"));
        // Each confirmed donation adds 10 exploit (120 to 130) and one to the count. At 5/5 the
        // button is gone.
        shown = Run("click btn", "click buttonOk", "show");
        Assert.Contains("-> /yxzh/camp_port/donate id=1\n", shown);
        Assert.Contains("exploitLabel \"Legion elite: 130\"", shown);
        Assert.Contains("addExploitLabel \"4/5\"\n          btnShow", shown);
        Assert.Contains("addExploitLabel \"5/5\"\n        CampDonateItem", Run("click btn", "click buttonOk", "show"));
    }

    [Fact]
    public void LimitMoneyAndRmbRefuse()
    {
        string poor = Login.Replace("5000,300", "500,20");
        // A login already at 5 of 5 with only 500 money and 20 diamonds.
        Run("restart", poor + " camp_donate=[{1,5}]", Hall);
        Assert.Contains("label \"No donations of this kind left today\"", Run("click GoodsView(Clone)", "show"));
        Assert.Contains("content \"Not enough diamonds. Recharge?\"", Run("click btn", "show"));
        Assert.Contains("> VipWindow", Run("click buttonOk", "show"));
        string shown = Run("restart", poor, Hall, "click btn", "show");
        Assert.Contains("content \"Not enough money. Get more?\"", shown);
        Assert.DoesNotContain("-> /yxzh/camp", shown);
        // With 1500 money one donation of 1000 goes through and leaves 500, so the second click is
        // refused.
        Run("restart", Login.Replace("5000,300", "1500,20"), "reply /yxzh/camp_port/donate value=ok", Hall, "click btn", "click buttonOk");
        Assert.Contains("content \"Not enough money. Get more?\"", Run("click btn", "show"));
    }
}
