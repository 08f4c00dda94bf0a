/// <summary>
/// The exp table: sid|the total exp at which each level starts, from level 1.
/// </summary>
public class EXPSampleManager : SampleConfigManager
{
    public EXPSampleManager()
    {
        readConfig("exp");
    }

    public static EXPSampleManager Instance
    {
        get { return SingleManager.Instance.getInstance<EXPSampleManager>(); }
    }

    /// <summary>
    /// The level that total exp reaches.
    /// </summary>
    public int getLevel(int sid, long exp)
    {
        int[] starts = StringKit.toArrayInt(getColStr(sid, 1));
        int level = 0;
        while (level < starts.Length && starts[level] <= exp)
        {
            level++;
        }
        return level;
    }

    /// <summary>
    /// The total exp at which the level starts; past the last level, the last level's start.
    /// </summary>
    public long getEXPDown(int sid, int level)
    {
        int[] starts = StringKit.toArrayInt(getColStr(sid, 1));
        return starts[System.Math.Min(level, starts.Length) - 1];
    }

    /// <summary>
    /// The total exp at which the last level starts: more counts for nothing.
    /// </summary>
    public long getMaxExp(int sid)
    {
        int[] starts = StringKit.toArrayInt(getColStr(sid, 1));
        return starts[starts.Length - 1];
    }
}
