using System.Collections.Generic;

/// <summary>
/// The "common" table: rows of loose settings, "sid|field|field...".
/// </summary>
public class CommonConfigManager : SampleConfigManager
{
    public CommonConfigManager()
    {
        readConfig("common");
    }

    public static CommonConfigManager Instance
    {
        get
        {
            return SingleManager.Instance.getInstance<CommonConfigManager>();
        }
    }

    /// <summary>
    /// The row's fields, the sid first as in a Sample's parse: "54|a|b" gives {"54", "a", "b"}. An
    /// absent sid gives an empty array.
    /// </summary>
    public string[] getStrArray(int sid)
    {
        List<string> fields = new List<string>();
        for (int col = 0; getColStr(sid, col) != null; col++)
        {
            fields.Add(getColStr(sid, col));
        }
        return fields.ToArray();
    }

    /// <summary>
    /// The battle's settings: row 1.
    /// </summary>
    public BattleCommonSample getBattleCommonSample()
    {
        return getSampleBySid<BattleCommonSample>(1);
    }
}
