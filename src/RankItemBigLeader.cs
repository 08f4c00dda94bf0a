/// <summary>
/// A guild's row in the guild boss ranking.
/// </summary>
public class RankItemBigLeader
{
    public string uid;
    public string name;
    public string serverName;
    public int integral;
}
