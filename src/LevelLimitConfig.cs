/// <summary>
/// The "levelLimit" table: "sid|level", the player level that a feature needs.
/// </summary>
public class LevelLimitConfig : SampleConfigManager
{
    public LevelLimitConfig()
    {
        readConfig("levelLimit");
    }

    public static LevelLimitConfig Instance
    {
        get
        {
            return SingleManager.Instance.getInstance<LevelLimitConfig>();
        }
    }

    public int getInt(int sid)
    {
        return StringKit.toInt(getColStr(sid, 1));
    }

    /// <summary>
    /// True when the player's level reaches the row's; else a message line tells the level needed.
    /// </summary>
    public bool isLvEnoughWithErr(int sid)
    {
        int level = getInt(sid);
        if (UserManager.Instance.self.getUserLevel() >= level)
        {
            return true;
        }
        UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage("levelLimit_need", level));
        return false;
    }

    public bool isOverLv(int sid)
    {
        return UserManager.Instance.self.getUserLevel() >= getInt(sid);
    }

    public string getString(int sid)
    {
        return getColStr(sid, 1);
    }
}
