/// <summary>
/// The tournament: the player's preliminary from the login (key dreamland) and the guessing of the
/// last bracket fetched.
/// </summary>
public class DreamlandManager
{
    /// <summary>
    /// The preliminary: the player's group, the current round (1 to 3) and its matches still to fight.
    /// </summary>
    public class MassInfo
    {
        public int yuXuanGroup;
        public int round;
        public int fightNum;
    }

    private MassInfo massInfo;
    public bool guessOpen;
    private string guessUid = string.Empty;

    public static DreamlandManager Instance
    {
        get { return SingleManager.Instance.getInstance<DreamlandManager>(); }
    }

    /// <summary>
    /// The login's {group, round, matches to fight}.
    /// </summary>
    public void parseMassInfo(ErlArray array)
    {
        massInfo = new MassInfo();
        massInfo.yuXuanGroup = StringKit.toInt(array.Value[0].getValueString());
        massInfo.round = StringKit.toInt(array.Value[1].getValueString());
        massInfo.fightNum = StringKit.toInt(array.Value[2].getValueString());
    }

    public MassInfo getMassInfo()
    {
        return massInfo;
    }

    /// <summary>
    /// The player guessed on, empty before a guess.
    /// </summary>
    public string getGuessUID()
    {
        return guessUid;
    }

    /// <summary>
    /// A bracket reply, {guess open 1/0, uid guessed on, [node...]}: every node of the group, those
    /// not listed empty.
    /// </summary>
    public DreamlandGroupInfo[] parseGroup(int group, ErlArray value)
    {
        guessOpen = value.Value[0].getValueString() == "1";
        guessUid = value.Value[1].getValueString();
        DreamlandGroupInfo[] points = new DreamlandGroupInfo[group == 5 ? 7 : 63];
        for (int i = 0; i < points.Length; i++)
        {
            points[i] = new DreamlandGroupInfo(group, i, points);
        }
        foreach (ErlType node in (value.Value[2] as ErlArray).Value)
        {
            ErlType[] f = (node as ErlArray).Value;
            points[StringKit.toInt(f[0].getValueString())].parse(f);
        }
        return points;
    }
}
