/// <summary>
/// A mission row: "sid|chapterSid|stamina cost of each level|scene", the costs as "6,8,10".
/// </summary>
public class MissionSample : Sample
{
    public int chapterSid;

    public int[] costs;

    public string scene;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        string[] fields = str.Split('|');
        chapterSid = StringKit.toInt(fields[1]);
        costs = StringKit.toArrayInt(fields[2]);
        scene = fields[3];
    }
}
