/// <summary>
/// A buff on a fighter: its row (with the buff's type) and the skill that put it there.
/// </summary>
public class BuffData
{
    public BuffSample sample;

    public Skill skill;
}
