using System.Collections.Generic;

/// <summary>
/// The player's chess pieces (level and partner cards, by piece sid) and talent points (by resonance sid).
/// </summary>
public class ChessManagerment
{
    public Dictionary<int, int> levels = new Dictionary<int, int>();
    public Dictionary<int, List<int>> partners = new Dictionary<int, List<int>>();
    public Dictionary<int, int> talentPoints = new Dictionary<int, int>();

    public static ChessManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<ChessManagerment>(); }
    }

    /// <summary>
    /// The get_chess_info pieces, each {sid,level,{card sids}}, replace what was held.
    /// </summary>
    public void initData(ErlArray array)
    {
        levels.Clear();
        partners.Clear();
        foreach (ErlType item in array.Value)
        {
            ErlType[] piece = (item as ErlArray).Value;
            int sid = StringKit.toInt(piece[0].getValueString());
            levels[sid] = StringKit.toInt(piece[1].getValueString());
            partners[sid] = new List<int>();
            foreach (ErlType card in (piece[2] as ErlArray).Value)
                partners[sid].Add(StringKit.toInt(card.getValueString()));
        }
    }

    public void addPartnerBySid(int chessSid, int cardSid)
    {
        if (!partners.ContainsKey(chessSid))
            partners[chessSid] = new List<int>();
        partners[chessSid].Add(cardSid);
    }

    public void levelUpBySid(int chessSid, int level)
    {
        levels[chessSid] = level;
    }

    /// <summary>
    /// The points put in each default resonance, in their order; the ones the array lacks are 0.
    /// </summary>
    public void InitTalentData(ErlArray array)
    {
        talentPoints.Clear();
        List<int> ids = ChessConfigManager.Instance.getDefaultChessResonanceID();
        for (int i = 0; i < ids.Count; i++)
            talentPoints[ids[i]] = i < array.Length ? StringKit.toInt(array.Value[i].getValueString()) : 0;
    }
}
