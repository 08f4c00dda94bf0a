/// <summary>
/// A legion hall donate option's row: sid|cost type,sid,num|awards type,sid,num;...|donations a day.
/// </summary>
public class CampDonateInfo : Sample
{
    public int id;
    public PrizeSample cost;
    public PrizeSample[] awards;
    public int chanceLimite;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        string[] fields = str.Split('|');
        id = sid;
        cost = new PrizeSample(fields[1], ',');
        awards = System.Array.ConvertAll(fields[2].Split(';'), award => new PrizeSample(award, ','));
        chanceLimite = StringKit.toInt(fields[3]);
    }
}
