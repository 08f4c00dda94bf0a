/// <summary>
/// Splits the row's second field on commas to get the bond sids.
/// </summary>
public class FormationSoulFettersCardSample : Sample
{
    public int[] fetters;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        fetters = StringKit.toArrayInt(str.Split('|')[1], ',');
    }
}
