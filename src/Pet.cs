/// <summary>
/// A pet: its row in the pet table, its total exp and its skills.
/// </summary>
public class Pet
{
    public string uid;
    public int sid;
    public long exp;
    public bool active;
    public Skill[] talentSkills;
    public Skill[] heavenSkills;

    /// <summary>
    /// Reads {uid, sid, exp, active 1/0, {{sid,level}...} talent skills, {{sid,level}...} heaven skills}.
    /// </summary>
    public Pet(ErlArray term)
    {
        ErlType[] v = term.Value;
        uid = v[0].getValueString();
        sid = StringKit.toInt(v[1].getValueString());
        exp = StringKit.toLong(v[2].getValueString());
        active = v[3].getValueString() == "1";
        talentSkills = parseSkills(v[4] as ErlArray, 2);
        heavenSkills = parseSkills(v[5] as ErlArray, 3);
    }

    static Skill[] parseSkills(ErlArray term, int type)
    {
        Skill[] skills = new Skill[term.Length];
        for (int i = 0; i < skills.Length; i++)
        {
            ErlType[] s = (term.Value[i] as ErlArray).Value;
            skills[i] = SkillManagerment.Instance.createSkillBylevel(StringKit.toInt(s[0].getValueString()), StringKit.toInt(s[1].getValueString()), type);
        }
        return skills;
    }

    int col(int i)
    {
        return StringKit.toInt(PetSampleManager.Instance.getColStr(sid, i));
    }

    public string getName()
    {
        return PetSampleManager.Instance.getColStr(sid, 1);
    }

    public int getJob()
    {
        return col(2);
    }

    public int getQualityId()
    {
        return col(3);
    }

    public int getMaxLevel()
    {
        return col(4);
    }

    public int getShowStar()
    {
        return col(5);
    }

    public int getLevel()
    {
        return EXPSampleManager.Instance.getLevel(col(6), exp);
    }

    public bool isActice()
    {
        return active;
    }

    /// <summary>
    /// The exp gained within the current level.
    /// </summary>
    public long getShowExpMinByLevel()
    {
        return exp - EXPSampleManager.Instance.getEXPDown(col(6), getLevel());
    }

    /// <summary>
    /// The exp the current level spans (0 at the last level).
    /// </summary>
    public long getShowExpMaxByLevel()
    {
        int level = getLevel();
        return EXPSampleManager.Instance.getEXPDown(col(6), level + 1) - EXPSampleManager.Instance.getEXPDown(col(6), level);
    }

    public Skill[] getTalentSkills()
    {
        return talentSkills;
    }

    public Skill[] getHeavenSkills()
    {
        return heavenSkills;
    }

    public void upgradeSkill(int slot, Skill skill)
    {
        talentSkills[slot] = skill;
    }
}
