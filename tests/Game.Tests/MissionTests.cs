/*
 * Covers MissionJoinWindow. Starting sends into_fuben with the chapter sid, the chosen level and
 * the login army id, then loads the mission scene and closes the window. Chapter 41501 starts
 * nothing. During the guide step, the start goes to mission 41002 and the guide sid moves on.
 */
using Xunit;

public class MissionTests : GameTest
{
    /// <summary>
    /// Login adds stamina values {30,100,300} and army 2, which the request later carries.
    /// </summary>
    public MissionTests() : base(Login + " pve={30,100,300} army={2,{1,2,3}}")
    {
    }

    [Fact]
    public void StartSendsLevelAndArmyThenEntersTheMission()
    {
        string shown = Run("open MissionJoinWindow 41001", "wait 300", "click level2", "show");
        // After 300 seconds the stamina shown is 31, one above the login's 30.
        Assert.Contains("nowHavePveLabel \"31\"", shown);
        Assert.Contains("costLabel \"Stamina cost: 8\"", shown);
        string entered = Run("reply /yxzh/fuben_port/into_fuben value={41001,2}", "click start");
        Assert.Contains("-> /yxzh/fuben_port/into_fuben sid=41001 level=2 army_id=2", entered);
        Assert.Contains("scene: mission_forest", entered);
        Assert.Null(UiManager.Instance.getWindow<MissionJoinWindow>());
        Assert.Equal(2, FuBenIntoFPort.missionLevel);
    }

    [Fact]
    public void ChapterOfType101StartsNothing()
    {
        Assert.DoesNotContain("fuben_port", Run("open MissionJoinWindow 41501", "click start"));
        Run("click close");
        Assert.Null(UiManager.Instance.getWindow<MissionJoinWindow>());
    }

    [Fact]
    public void GuideStepEntersMission41002()
    {
        Run("restart", "reply /yxzh/login_port/login user={1,T,3,0,0,0} time=1 guide=10001000 pve={30,100,300} army={2,{2}}");
        string entered = Run("reply /yxzh/fuben_port/into_fuben value={41002,1}", "open MissionJoinWindow 41001", "click start");
        Assert.Contains("sid=41002 level=1", entered);
        Assert.Contains("scene: mission_guide", entered);
        // The guide sid advances by one, from 10001000 to 10001001.
        Assert.Equal(10001001, GuideManager.Instance.guideSid);
    }
}
