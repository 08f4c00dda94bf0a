using System.Collections.Generic;

/// <summary>
/// The unison skill rules, one a row of Resources/Config/unisonSkill.txt in file order (the sid is the location).
/// </summary>
public class UnisonSkillConfigManager
{
    private List<UnisonSkillRule> rules = new List<UnisonSkillRule>();

    public UnisonSkillConfigManager()
    {
        foreach (string row in SampleConfigManager.loadRows("unisonSkill").Values)
        {
            rules.Add(new UnisonSkillRule(row));
        }
    }

    public static UnisonSkillConfigManager Instance
    {
        get { return SingleManager.Instance.getInstance<UnisonSkillConfigManager>(); }
    }

    public List<UnisonSkillRule> getUnisonSkillRules()
    {
        return rules;
    }

    public List<UnisonSkillRule> GetUnisonSkillRulesByArcheCamp(EnumArcheCamp camp)
    {
        return rules.FindAll(rule => rule.archeCamp == camp);
    }
}
