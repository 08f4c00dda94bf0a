/// <summary>
/// Makes skills from the skill table (sid|name|icon|quality|describe).
/// </summary>
public class SkillManagerment : SampleConfigManager
{
    public SkillManagerment()
    {
        readConfig("skill");
    }

    public static SkillManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<SkillManagerment>(); }
    }

    /// <summary>
    /// The skill at level 1; null when the table has no such skill.
    /// </summary>
    public Skill createSkill(int sid)
    {
        if (!isSampleSidExist(sid))
        {
            return null;
        }
        Skill skill = new Skill();
        skill.sid = sid;
        skill.setLevel(1);
        return skill;
    }

    public Skill createSkillBylevel(int sid, int level, int type)
    {
        Skill skill = createSkill(sid);
        if (skill != null)
        {
            skill.setLevel(level);
            skill.type = type;
        }
        return skill;
    }

    /// <summary>
    /// A skill at the level its exp reaches on the exp table row that its skill row names (column 5).
    /// </summary>
    public Skill createSkill(int sid, int exp, int type)
    {
        return createSkillBylevel(sid, EXPSampleManager.Instance.getLevel(StringKit.toInt(getColStr(sid, 5)), exp), type);
    }
}
