/// <summary>
/// Holds a skill effect's formula, which getFormula returns as set.
/// </summary>
public class SkillEffect
{
    public SkillFormula formula;

    public SkillFormula getFormula()
    {
        return formula;
    }
}
