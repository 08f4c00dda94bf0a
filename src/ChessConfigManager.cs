/*
 * Reads the "chess" config once on construction and serves typed samples from it by sid. Chess
 * samples come from a fixed sid range, resonance samples from a run of consecutive sids, and two
 * level limits from columns of sample 2000. Lookups return null when a sid is absent.
 */
using System.Collections.Generic;

public class ChessConfigManager : SampleConfigManager
{
    public ChessConfigManager()
    {
        readConfig("chess");
    }

    /// <summary>
    /// 获取实例
    /// </summary>
    public static ChessConfigManager Instance
    {
        get
        {
            return SingleManager.Instance.getInstance<ChessConfigManager>();
        }
    }

    /// <summary>
    /// 获取棋子配置
    /// </summary>
    public ChessSample getChessSampleBySid(int sid)
    {
        if (isSampleSidExist(sid))
        {
            return getSampleBySid<ChessSample>(sid);
        }

        return null;
    }

    /// <summary>
    /// 获取棋子配置
    /// </summary>
    public List<ChessSample> loadAllChessConfig()
    {
        List<ChessSample> data = new List<ChessSample>();

        // Scans sids 202001 to 202016 inclusive and skips missing ones, so the list is in sid
        // order and holds at most 16 samples.
        for (int i = 202001; i <= 202016; i++)
        {
            ChessSample sample = getChessSampleBySid(i);
            if (sample != null)
                data.Add(sample);
        }
        return data;
    }

	/// <summary>
	/// 获取 觉醒 等级
	/// </summary>
	public int getEvoLevle()
	{
		return StringKit.toInt(getColStr(2000, 2));
	}
	
	/// <summary>
	/// 获取 棋子最大等级
	/// </summary>
	public int getMaxLevel()
	{
		return StringKit.toInt(getColStr(2000, 1));
	}

    /// <summary>
    /// 获取棋子配置
    /// </summary>
    public ChessResonanceSample getChessResonanceSampleBySid(int sid)
    {
        if (isSampleSidExist(sid))
        {
            return getSampleBySid<ChessResonanceSample>(sid);
        }
        
        return null;
    }

    public List<int> getDefaultChessResonanceID()
    {
        List<int> ids = new List<int>();

        int sid = 203001;
        // Collects consecutive sids from 203001 and stops at the first missing one; the list is
        // empty when 203001 is absent.
        while (ChessConfigManager.Instance.isSampleSidExist(sid))
        {
            ids.Add(sid++);
        }
        return ids;
    }
    
}
