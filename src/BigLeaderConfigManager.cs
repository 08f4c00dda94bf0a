using System;

/// <summary>
/// The "bigLeader" table, row 1: challenge CD seconds, reduce-CD step (seconds,cost), count
/// purchase limit, open weekdays (1 Monday .. 7 Sunday) and open hours (from,to) in server time.
/// </summary>
public class BigLeaderConfigManager : SampleConfigManager
{
    public int mChallengeCD;
    public int[] mReduceCDParam;
    public int mBuyCountLimit;
    private int[] days;
    private int[] hours;

    public BigLeaderConfigManager()
    {
        readConfig("bigLeader");
        mChallengeCD = StringKit.toInt(getColStr(1, 1));
        mReduceCDParam = StringKit.toArrayInt(getColStr(1, 2));
        mBuyCountLimit = StringKit.toInt(getColStr(1, 3));
        days = StringKit.toArrayInt(getColStr(1, 4));
        hours = StringKit.toArrayInt(getColStr(1, 5));
    }

    public static BigLeaderConfigManager Instance
    {
        get
        {
            return SingleManager.Instance.getInstance<BigLeaderConfigManager>();
        }
    }

    public bool isInActivityTime(int seconds)
    {
        DateTime time = TimeKit.getDateTime(seconds);
        int day = time.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)time.DayOfWeek;
        return Array.IndexOf(days, day) >= 0 && time.Hour >= hours[0] && time.Hour < hours[1];
    }
}
