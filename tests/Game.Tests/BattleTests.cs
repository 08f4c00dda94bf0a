/*
 * Runs battle logic inside the scripted game. The selecter theory places nine fighters on two
 * sides and prints which remain after a chain of selecters. Two tests drive BattleSystemWindow,
 * checking which speeds VIP or level allow and what OK stores on the user and in Time.timeScale.
 */
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
    public BattleTests() : base(Login.Replace(",30,2,", ",30,0,") + " battle={1,1,0,1}")
    {
    }

    [Theory]
    [InlineData("1:3 2:3 dead,1", "1:1 1:3 1:4 2:3 2:6 2:8 2:11")]
    [InlineData("1:3 2:3 dead,2", "1:7 2:1")]
    [InlineData("1:3 2:3 camp,1", "1:1 1:3 1:4 1:7")]
    [InlineData("1:3 2:3 camp,2 row,3,2,1", "2:11")]
    [InlineData("1:3 2:3 camp,2 dead,1 row,2,1", "2:6 2:8")]
    [InlineData("1:3 2:3 camp,2 dead,1 rightInFront", "2:3")]
    [InlineData("1:4 2:3 camp,2 rightInFront", "2:3")]
    [InlineData("1:1 2:3 camp,2 dead,1 rightInFrontRow", "2:6 2:8")]
    [InlineData("1:3 2:3 camp,2 dead,1 attr,max,hp,2", "2:3 2:8")]
    [InlineData("1:3 2:3 camp,2 dead,1 attr,min,hp_pro,1", "2:6")]
    [InlineData("1:3 2:3 camp,2 dead,1 attr,max,physicsAttack,1", "2:3")]
    [InlineData("1:3 2:3 dead,1 randomNumber,3", "1:3 2:3 2:8")]
    [InlineData("1:3 2:3 dead,1 randomTargetNum,1,30,3,100", "1:3 2:6 2:8")]
    [InlineData("1:3 2:3 camp,1 targetRelativeLoc,left,right", "1:4 1:7")]
    [InlineData("1:3 2:11 teamPos,2,-1", "2:3")]
    [InlineData("1:3 2:3 teamPos,1,4", "1:4")]
    [InlineData("1:3 2:3 camp,1 with,targeter", "2:3 1:3 1:4 1:7")]
    [InlineData("1:3 2:3 camp,1 without,noself", "1:1 1:4 1:7")]
    [InlineData("1:3 2:3 without,targeter", "2:3")]
    [InlineData("1:4 2:3 buffTrigger,4", "2:8")]
    [InlineData("1:3 2:3 camp,2 buffTrigger,4", "2:3")]
    [InlineData("2:11 1:3 moveMaster", "2:3")]
    [InlineData("1:3 2:3 null", "1:1 1:3 1:4 1:7 2:1 2:3 2:6 2:8 2:11")]
    public void SelectersNarrowThePlacedFighters(string chain, string left)
    {
        // Camp 1 holds 1, 3, 4 and 7 (7 at 0 hp); camp 2 holds 1 (0 hp), 3, 6, 8 and 11, a pet
        // whose master is 3. So dead,1 keeps the seven above 0 hp, moveMaster from 2:11 gives 2:3,
        // and attr,max,hp,2 on camp 2 gives 2:3 (90) and 2:8 (60).
        Run("call BattleManager.startBattle 0 7", "place 1 1 hp=100 MaxHp=100", "place 1 3 hp=80 MaxHp=100",
            "place 1 7 hp=0 MaxHp=100", "place 2 1 hp=0 MaxHp=200",
            "place 2 3 hp=90 MaxHp=100 physicsAttack=30", "place 2 6 hp=50 MaxHp=200 physicsAttack=12", "place 2 8 hp=60 MaxHp=60",
            "place 2 11 hp=30 MaxHp=30 pet=true master=3", "place 1 4 hp=9 MaxHp=9 buff=4@2:8");
        // The trailing newline makes the survivor list match to its end, not just as a prefix.
        Assert.Contains("left: " + left + "\n", Run("select " + chain));
    }

    [Fact]
    public void SettingsShowStoredValuesAndOkSavesThem()
    {
        UserManager.Instance.self.vipLevel = 1;
        string shown = Run("open BattleSystemWindow", "show");
        Assert.Contains("select1", shown);
        Assert.Contains("select2", shown);
        Assert.DoesNotContain("select3", shown);
        // With vipLevel 1, only two speed choices appear, and the one named 2 shows as disabled.
        Assert.Contains("2 (disabled)", shown);
        Run("click chooseBtn1", "click 1", "click close", "open BattleSystemWindow", "click chooseBtn2", "click chooseBtn3", "click 3", "click okButton");
        User user = UserManager.Instance.self;
        Assert.Equal(new[] { true, false, true }, new[] { user.getBattlePlayState(), user.getBattlePlaySkipBeast(), user.getBattleDamageNumberShowState() });
        Assert.Equal(3, user.getShowBattlePlayVelocity());
        // OK saved speed 3 and applied it to Time.timeScale, which the frame loop uses to scale
        // deltaTime.
        Assert.Equal(3f, Time.timeScale);
    }

    [Fact]
    public void FasterSpeedsNeedTheirLevels()
    {
        Assert.Contains("Reach level 35 or become VIP for this speed", Run("open BattleSystemWindow", "click 3", "click okButton", "show"));
        UserManager.Instance.self.level = 10;
        Assert.Contains("Reach level 20 first", Run("open BattleSystemWindow", "click 3", "click okButton", "show"));
        // Both refusals leave the stored speed at 2 and Time.timeScale at 1.
        Assert.Equal(2, UserManager.Instance.self.getShowBattlePlayVelocity());
        Assert.Equal(1f, Time.timeScale);
    }
}
