/// <summary>
/// Another player as the server describes them: {name, level, combat}; the caller sets the uid.
/// </summary>
public class PvpOppInfo
{
    public string uid;
    public string name;
    public int level;
    public int combat;

    public PvpOppInfo(ErlArray term)
    {
        name = term.Value[0].getValueString();
        level = StringKit.toInt(term.Value[1].getValueString());
        combat = StringKit.toInt(term.Value[2].getValueString());
    }
}
