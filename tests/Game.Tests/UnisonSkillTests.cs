/*
 * Checks the unison-skill manager's rules. These cover which of four location slots hold learned
 * or default skills, how the main army's cards set the camp and job counts, which skills are
 * usable, rule lookups and job sorting. The constructor logs in with a five-card main army, a
 * second team and a god_vs_devil pair of teams. WithArmy restarts with another main army and
 * reloads the learned skills. The static UnisonSkillSelectWindow.intoType changes which team the
 * camp is read from, so the test resets it.
 */
using System.Linq;
using Xunit;

public class UnisonSkillTests : GameTest
{
    public UnisonSkillTests() : base(Login + " army={1,{{1,{11001,11002,11003,11004,11005}},2}} god_vs_devil={{11001},{11004,11005,11007,11002,11003}}")
    {
    }

    UnisonSkillManager Manager
    {
        get { return UnisonSkillManager.Instance; }
    }

    /// <summary>
    /// Restarting drops the earlier login, so each call starts from a fresh main army and learned
    /// list.
    /// </summary>
    void WithArmy(string cards, string learned = "[]")
    {
        Run("restart", Login + " army={1,{{1,{" + cards + "}}}}", "reply /yxzh/unison_skill_port/get_info value=" + learned, "call UnisonSkillFPort.getInfo");
    }

    [Fact]
    public void LearnedSkillsFollowTheRulesAndSwapByLocation()
    {
        // Only locations 3 and 1 are learned; 2 and 4 fall back to sids 201 and 401. Results come
        // ordered by location.
        Run("reply /yxzh/unison_skill_port/get_info value=[{3,301,0},{1,102,100}]", "call UnisonSkillFPort.getInfo");
        Assert.Equal(new[] { 1, 2, 3, 4 }, Manager.GetUnisonSkillInfos().Select(i => i.location));
        Assert.Equal(new[] { true, false, true, false }, Manager.GetUnisonSkillInfos().Select(i => i.learned));
        Assert.Equal(new[] { 102, 201, 301, 401 }, Manager.GetUnisonSkillInfos().Select(i => i.skill.sid));
        Assert.Contains("location=1 learned=True skill={effect=null sid=102 level=2 type=2}", Run("call UnisonSkillManager.getUnisonSkillByLocation 1"));
        // Replacing location 1's sid with 103 must show through the by-location lookup.
        Run("call UnisonSkillManager.UpdateUnisonSkillInfo 1 103");
        Assert.Equal(103, Manager.getUnisonSkillInfoByLocation(1).skill.sid);
    }

    [Fact]
    public void CampIsTheSumOfCardCampsAndJobsFiveAndSixCountTogether()
    {
        Assert.Contains("\nGod", Run("call UnisonSkillManager.GetEnumArcheCampString"));
        // intoType 2 takes the camp from another team. It is reset at once so later calls read the
        // main army.
        UnisonSkillSelectWindow.intoType = 2;
        EnumArcheCamp team2 = Manager.GetEnumArcheCamp();
        UnisonSkillSelectWindow.intoType = 0;
        Assert.Equal(EnumArcheCamp.ARCHE_DEVIL_CAMP, team2);
        // This army mixes camps into Neutral and counts two cards for the jobs that count
        // together.
        WithArmy("11001,11004,11006,11007,11002");
        Assert.Contains("\nNeutral", Run("call UnisonSkillManager.GetEnumArcheCampString"));
        Assert.Contains("archeJob=ARCHE_ASSIST_COUNTER_ATTACK_JOB count=2", Run("call UnisonSkillManager.GetMainArmyCountByJob"));
        // A zero card slot gives no camp, and a four-card army gives no job count.
        WithArmy("11001,11002,11003,11004,0");
        Assert.Equal(EnumArcheCamp.ARCHE_NONE_CAMP, Manager.GetEnumArcheCamp());
        WithArmy("11001,11002,11003,11004");
        Assert.Null(Manager.GetMainArmyCountByJob());
    }

    [Fact]
    public void UsableRulesFollowTheCampAndTopJobs()
    {
        WithArmy("11001,11002,11003,11004,11005");
        // Usable locations come out in rule order, not location order: 1, 4, 2 for five cards, and
        // 1, 3 when a slot is empty.
        Assert.Equal(new[] { 1, 4, 2 }, Manager.GetCanUseSkills().Select(i => i.location));
        WithArmy("11001,11002,11003,11004,0");
        Assert.Equal(new[] { 1, 3 }, Manager.GetCanUseSkills().Select(i => i.location));
    }

    [Fact]
    public void RuleLookUps()
    {
        string rule = "call UnisonSkillConfigManager.getUnisonSkillRules[0].";
        string shown = Run(rule + "GetAdditionPro 11002", rule + "getFirstSkillSid", rule + "isExistsSkillSid 201",
            rule + "getNextEvoSkillSid 102", rule + "getNextEvoSkillSid 103");
        // Blank lines and lines starting with ">" are dropped, leaving one result per call. 103 is
        // the last evolution, so its next sid is -1.
        Assert.Equal(new[] { "1000", "101", "False", "103", "-1" }, shown.Split('\n').Where(l => l.Length > 0 && !l.StartsWith(">")));
    }

    [Fact]
    public void JobsSortByCountDescendingThenOrder()
    {
        // The last job's count defaults to 0. Sorting by count descending, then by order
        // ascending, gives (2,2), (2,4), (1,1), (0,3), so the orders read 2, 4, 1, 3.
        ArcheCardJob[] jobs = { new ArcheCardJob { count = 1, order = 1 }, new ArcheCardJob { count = 2, order = 4 }, new ArcheCardJob { count = 2, order = 2 }, new ArcheCardJob { order = 3 } };
        SetKit.sort(jobs, new UnisonSkillManager.JobCountComparator());
        Assert.Equal(new[] { 2, 4, 1, 3 }, jobs.Select(j => j.order));
    }
}
