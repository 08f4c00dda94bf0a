/// <summary>
/// One of the player's formations, by its id.
/// </summary>
public class Army
{
    public int armyid;
}
