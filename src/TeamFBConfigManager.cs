using System.Linq;
using UnityEngine;

/// <summary>
/// The team dungeon: its missions (the "teamFB" table), its limits and buys (row 1 of "teamFBInfo"),
/// the player's counts from the lobby reply, the room filter and the rooms.
/// </summary>
public class TeamFBConfigManager : SampleConfigManager
{
    public class Limits
    {
        public int challengeTimes, cheerTimes, maxPoint, maxRoomCount;
    }

    public Limits Info;

    public TeamFBMission currentMission;

    /// <summary>
    /// The filter sent with the room list, as comma lists; at first it lets every room through.
    /// </summary>
    public string room = "1,2,3,4,5", seat = "1,2", password = "1,0";

    public SiftCondition sc = new SiftCondition();

    /// <summary>
    /// The last room list, null when it held no room; myRoom the room the player joined.
    /// </summary>
    public TeamFBRoomInfo[] allRoom;

    public TeamFBRoomInfo myRoom;

    public int challengeTimes, cheerTimes, cheerPoint, buyed;

    private int[] buysByVip, prices;

    public TeamFBConfigManager()
    {
        readConfig("teamFB");
        SampleConfigManager info = new SampleConfigManager();
        info.readConfig("teamFBInfo");
        int[] limits = StringKit.toArrayInt(info.getColStr(1, 1));
        Info = new Limits { challengeTimes = limits[0], cheerTimes = limits[1], maxPoint = limits[2], maxRoomCount = limits[3] };
        buysByVip = StringKit.toArrayInt(info.getColStr(1, 2));
        prices = StringKit.toArrayInt(info.getColStr(1, 3));
    }

    public static TeamFBConfigManager Instance
    {
        get { return SingleManager.Instance.getInstance<TeamFBConfigManager>(); }
    }

    public TeamFBMission getMissionBySid(int sid)
    {
        return getSampleBySid<TeamFBMission>(sid);
    }

    public bool canJoinIn()
    {
        return challengeTimes > 0 && UserManager.Instance.self.getUserLevel() >= currentMission.level;
    }

    /// <summary>
    /// The buys a day at the player's VIP level; levels past the list have the last one's.
    /// </summary>
    private int vipBuys()
    {
        return buysByVip[Mathf.Min(UserManager.Instance.self.vipLevel, buysByVip.Length - 1)];
    }

    public int getCanBuyNum()
    {
        return vipBuys() - buyed;
    }

    public bool isHaveHighPrivilege()
    {
        return buysByVip[buysByVip.Length - 1] > vipBuys();
    }

    public int[] getPricesByBuyed()
    {
        return prices.Skip(buyed).ToArray();
    }

    public void addBuyed(int num)
    {
        buyed += num;
        challengeTimes += num;
    }
}
