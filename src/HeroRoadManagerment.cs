using System.Collections.Generic;

/// <summary>
/// The player's hero roads, from the login, each by the sid of its card. A card has a road when
/// the hero road table (Resources/Config/heroRoad.txt) has its sid.
/// </summary>
public class HeroRoadManagerment : SampleConfigManager
{
    private List<int> roads = new List<int>();

    public HeroRoadManagerment()
    {
        readConfig("heroRoad");
    }

    public static HeroRoadManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<HeroRoadManagerment>(); }
    }

    /// <summary>
    /// The login's hero roads, [card sid...].
    /// </summary>
    public void parse(ErlArray array)
    {
        foreach (ErlType sid in array.Value)
        {
            roads.Add(StringKit.toInt(sid.getValueString()));
        }
    }

    /// <summary>
    /// Opens the card's road when it has one the player lacks; true when it did.
    /// </summary>
    public bool activeHeroRoadIfNeed(Card card)
    {
        if (!isSampleSidExist(card.sid) || roads.Contains(card.sid))
        {
            return false;
        }
        roads.Add(card.sid);
        return true;
    }

    // Conquered missions per road, from the login (key hero_road_conquest, [{card sid, count}...]).
    private Dictionary<int, int> conquests = new Dictionary<int, int>();

    public void parseConquest(ErlArray array)
    {
        foreach (ErlArray road in array.Value)
        {
            conquests[StringKit.toInt(road.Value[0].getValueString())] = StringKit.toInt(road.Value[1].getValueString());
        }
    }

    public bool isHaveBySid(int sid)
    {
        return roads.Contains(sid);
    }

    /// <summary>
    /// Each held road by its card sid, with its conquered missions (none unless the login gave them).
    /// </summary>
    public Dictionary<int, HeroRoad> map
    {
        get
        {
            Dictionary<int, HeroRoad> held = new Dictionary<int, HeroRoad>();
            foreach (int sid in roads)
            {
                int count;
                conquests.TryGetValue(sid, out count);
                held[sid] = new HeroRoad(sid, count);
            }
            return held;
        }
    }
}
