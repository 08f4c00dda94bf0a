/// <summary>
/// An online gift's row: sid|online seconds needed|prize type,sid,num|tip|description.
/// </summary>
public class OnlineAwardSample : Sample
{
    private int onlineTime;
    private PrizeSample prize;
    private string awardTip;
    private string descript;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        // Fields split on '|': a row "5|600|1,2,3|tip|text" gives onlineTime 600, the prize from
        // "1,2,3" split on ',', then the tip and the description. A row with fewer than five
        // fields throws IndexOutOfRangeException.
        string[] fields = str.Split('|');
        onlineTime = StringKit.toInt(fields[1]);
        prize = new PrizeSample(fields[2], ',');
        awardTip = fields[3];
        descript = fields[4];
    }

    public int getOnlineTime()
    {
        return onlineTime;
    }

    public PrizeSample getPrize()
    {
        return prize;
    }

    public string getAwardTip()
    {
        return awardTip;
    }

    public string getDescript()
    {
        return descript;
    }
}
