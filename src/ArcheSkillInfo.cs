/// <summary>
/// The unison skill at a location, and whether the player has learned it.
/// </summary>
public class ArcheSkillInfo
{
    public int location;

    public bool learned;

    public Skill skill;

    public ArcheSkillInfo(int location, bool learned, Skill skill)
    {
        this.location = location;
        this.learned = learned;
        this.skill = skill;
    }
}
