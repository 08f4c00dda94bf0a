using skill.model;

/// <summary>
/// An additional attribute of a spirit: {attr, front|middle|behind, type, value} changes that row's
/// attribute, {skill, skill sid} gives a skill.
/// </summary>
public class FormationSoulAdditionalAttr
{
    public enum AttrType
    {
        attr,
        skill,
    }

    public AttrType attrType;
    public string effectLocation;
    public AttrEffect attrEffect;
    public Skill skill;

    public FormationSoulAdditionalAttr(ErlArray array)
    {
        ErlType[] v = array.Value;
        attrType = (AttrType)System.Enum.Parse(typeof(AttrType), v[0].getValueString());
        if (attrType == AttrType.skill)
        {
            skill = SkillManagerment.Instance.createSkill(StringKit.toInt(v[1].getValueString()));
            return;
        }
        effectLocation = v[1].getValueString();
        attrEffect = new AttrEffect { type = v[2].getValueString(), value = StringKit.toInt(v[3].getValueString()) };
    }
}
