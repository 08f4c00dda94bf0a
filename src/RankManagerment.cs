/*
 * Shared singleton holding the fetched guild boss ranking rows; the list starts empty.
 */
using System.Collections.Generic;

/// <summary>
/// The rankings last fetched.
/// </summary>
public class RankManagerment
{
    public List<RankItemBigLeader> bigLeaderList = new List<RankItemBigLeader>();

    public static RankManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<RankManagerment>(); }
    }
}
