/// <summary>
/// A team dungeon mission, its row in the "teamFB" table: sid|name|level|boss card sids|each boss's
/// team of card sids, ';' between bosses (empty: none)|last boss award, "type,sid,num" '#' between.
/// </summary>
public class TeamFBMission : Sample
{
    public string name;
    public int level;
    public int[] bossSids;
    public Card[][] bossBrothers;
    private PrizeSample[] lastBossAward;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        string[] fields = str.Split('|');
        name = fields[1];
        level = StringKit.toInt(fields[2]);
        bossSids = StringKit.toArrayInt(fields[3]);
        bossBrothers = System.Array.ConvertAll(fields[4].Split(';'), team => team.Length == 0 ? null
            : System.Array.ConvertAll(StringKit.toArrayInt(team), CardManagerment.Instance.createCard));
        if (fields[5].Length > 0)
        {
            lastBossAward = System.Array.ConvertAll(fields[5].Split('#'), prize => new PrizeSample(prize, ','));
        }
    }

    /// <summary>
    /// Null when the mission has none.
    /// </summary>
    public PrizeSample[] getLastBossAward()
    {
        return lastBossAward;
    }
}
