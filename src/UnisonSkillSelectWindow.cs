/// <summary>
/// Where the unison skills are chosen for: which team UnisonSkillManager reads.
/// </summary>
public class UnisonSkillSelectWindow
{
    /// <summary>
    /// 0 the player's army, 1 and 2 the first and second team of the god-versus-devil event.
    /// </summary>
    public static int intoType;
}
