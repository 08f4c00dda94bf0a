/// <summary>
/// A mission the player can enter; its row is in the mission table.
/// </summary>
public class Mission
{
    public int sid;

    public Mission(int sid)
    {
        this.sid = sid;
    }
}
