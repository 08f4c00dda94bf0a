/// <summary>
/// A card row's evolution: evolveSid is the sid of the card its line starts from (column 6), the
/// card itself when the row has none.
/// </summary>
public class CardSample : Sample
{
    public int evolveSid;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        string[] fields = str.Split('|');
        evolveSid = fields.Length > 6 ? StringKit.toInt(fields[6]) : sid;
    }
}
