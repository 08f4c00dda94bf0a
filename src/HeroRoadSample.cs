/// <summary>
/// A hero road row: sid|its mission sids.
/// </summary>
public class HeroRoadSample : Sample
{
    private int[] missions;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        string[] fields = str.Split('|');
        missions = StringKit.toArrayInt(fields.Length > 1 ? fields[1] : null);
    }

    public int getMissionCount()
    {
        return missions.Length;
    }
}
