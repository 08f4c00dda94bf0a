/// <summary>
/// The player's guild, from the login's term {uid, name}.
/// </summary>
public class Guild
{
    public string uid;
    public string name;

    public Guild(ErlArray array)
    {
        uid = array.Value[0].getValueString();
        name = array.Value[1].getValueString();
    }
}
