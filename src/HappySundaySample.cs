/// <summary>
/// A happy day row: sid|week (0 Sunday)|the days the server must have been open|text.
/// </summary>
public class HappySundaySample : Sample
{
    public int Week;
    public int OnlineDay;
    public string des;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        string[] fields = str.Split('|');
        Week = StringKit.toInt(fields[1]);
        OnlineDay = StringKit.toInt(fields[2]);
        des = fields[3];
    }
}
