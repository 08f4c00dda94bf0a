/// <summary>
/// A match of the preliminary's schedule: {number, left uid, left name, left server, right name,
/// right server, winner uid, replay uid}; "-1" names an empty side, an empty replay uid none.
/// </summary>
public class SaiChengInfo
{
    public int changci;
    public string left_Uid;
    public string leftName;
    public string leftServer;
    public string rightName;
    public string rightServer;
    public string winnerUID;
    public string replayUID;

    public SaiChengInfo(ErlArray term)
    {
        ErlType[] f = term.Value;
        changci = StringKit.toInt(f[0].getValueString());
        left_Uid = f[1].getValueString();
        leftName = f[2].getValueString();
        leftServer = f[3].getValueString();
        rightName = f[4].getValueString();
        rightServer = f[5].getValueString();
        winnerUID = f[6].getValueString();
        replayUID = f[7].getValueString();
    }
}
