/*
 * Holds the client-side state of the big elder activity in one instance obtained through
 * SingleManager. initData fills it from the server's info array, and the port later adjusts the
 * challenge time, remaining count and sweep flag as responses arrive. Remaining cooldown,
 * cooldown-reduction cost and buyable count are not stored; they are computed on each call from
 * this state, server time and BigLeaderConfigManager values. The access checks combine a level 117
 * requirement, guild membership and the activity time window. parseRank rebuilds RankManagerment's
 * rank list from the server array.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 大长老活动管理.
/// </summary>
public class BigLeaderManagement
{
    public static BigLeaderManagement Instance
    {
        get
        {
            // The instance is looked up from SingleManager on every access instead of being cached
            // in this class.
            return SingleManager.Instance.getInstance<BigLeaderManagement>();
        }
    }

    /// <summary>
    /// Starts as true, so the activity counts as server-enabled until something sets it otherwise.
    /// </summary>
    private bool _isOpen = true;
    //服务器是否开启这个活动
    public bool IsOpenByServer
    {
        get
        {
            return _isOpen;
        }
        set
        {
            _isOpen = value;
        }
    }

    private int _mIntegral;//公会积分
    public int mIntegral
    {
        get
        {
            return _mIntegral;
        }
        set
        {
            _mIntegral = value;
        }
    }

    private int _mCopperEnhanceTimes;//铜钱提升总次数
    public int mCopperEnhanceTimes
    {
        get
        {
            return _mCopperEnhanceTimes;
        }
        set
        {
            _mCopperEnhanceTimes = value;
        }
    }

    private int _mRMBEnhanceTimes;//RMB提升总次数
    public int mRMBEnhanceTimes
    {
        get
        {
            return _mRMBEnhanceTimes;
        }
        set
        {
            _mRMBEnhanceTimes = value;
        }
    }

    private int _mLastChallengeTime;//上次挑战时间
    public int mLastChallengeTime
    {
        get
        {
            return _mLastChallengeTime;
        }
        set
        {
            _mLastChallengeTime = value;
        }
    }

    public int getCDTime()
    {
        // Elapsed seconds are server time minus the last challenge. For example, with a CD of 600,
        // a last challenge at 1000 and now 1200, 400 seconds remain. At 1700 the result would be
        // -100, which is clamped to 0.
        int elapsed = ServerTimeKit.getSecondTime() - mLastChallengeTime;

        int remainTime = BigLeaderConfigManager.Instance.mChallengeCD - elapsed;
        if (remainTime < 0)
        {
            remainTime = 0;
        }
        return remainTime;
    }

    public bool isCDing()
    {
        return getCDTime() > 0;
    }

    public int getReduceCDCost()
    {
        int remainTime = getCDTime();
        if (remainTime <= 0)
        {
            return 0;
        }
        // Index 0 of mReduceCDParam is the seconds per charged unit and index 1 is the price per
        // unit, with partial units rounded up. For example, 400 seconds left and params [60, 10]
        // give ceil(6.67) = 7 units, so the cost is 70.
        int count = Mathf.CeilToInt((float)remainTime / (float)BigLeaderConfigManager.Instance.mReduceCDParam[0]);
        return BigLeaderConfigManager.Instance.mReduceCDParam[1] * count;
    }

    private bool _mIsCanSweep;//是否可扫荡
    public bool mIsCanSweep
    {
        get
        {
            return _mIsCanSweep;
        }
        set
        {
            _mIsCanSweep = value;
        }
    }

    private int _mCanChallengeCount; //剩余挑战次数
    public int mCanChallengeCount
    {
        get
        {
            return _mCanChallengeCount;
        }
        set
        {
            _mCanChallengeCount = value;
        }
    }

    private int _mHaveBuyCount;//已购买次数
    public int mHaveBuyCount
    {
        get
        {
            return _mHaveBuyCount;
        }
        set
        {
            _mHaveBuyCount = value;
        }
    }

    public int getCanBuyCount()
    {
        // Clamped at 0 so buying past the limit never yields a negative value. For example, a
        // limit of 5 with 2 bought gives 3.
        return Mathf.Max(0, BigLeaderConfigManager.Instance.mBuyCountLimit - _mHaveBuyCount);
    }

    private List<BigLeaderGuildRankSample> _mGuildRankInfos;
    public List<BigLeaderGuildRankSample> mGuildRankInfos
    {
        get
        {
            // Created lazily so readers never get null. Even after the setter stores null, the
            // next get creates a new empty list.
            if (_mGuildRankInfos == null)
            {
                _mGuildRankInfos = new List<BigLeaderGuildRankSample>();
            }
            return _mGuildRankInfos;
        }
        set
        {
            _mGuildRankInfos = value;
        }
    }

    // 判断 等级 + 公会
    public bool checkBigLeaderLimit()
    {
        // Same level and guild conditions as isOpenBigLeader, but it shows no message and does not
        // check the activity time.
        if (!LevelLimitConfig.Instance.isOverLv(117))
        {
            return false;
        }
        if (GuildManagerment.Instance.getGuild() == null)
        {
            return false;
        }
        return true;
    }

    // 按钮
    public bool isBigLeaderNoticeBtnShow()
    {
        // Button visibility depends only on the server flag and the time window; level and guild
        // are not checked here.
        if (IsOpenByServer && BigLeaderConfigManager.Instance.isInActivityTime(ServerTimeKit.getSecondTime()))
        {
            return true;
        }
        return false;
    }

    // 判断 等级 + 公会 + 活动时间
    public bool isOpenBigLeader()
    {
        // Checks run in order, and only the first failing one shows its message before returning
        // false: level first, then guild, then activity time.
        if (!LevelLimitConfig.Instance.isOverLv(117))
        {
            UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage("BigLeader_17", LevelLimitConfig.Instance.getString(117)), true);
            return false;
        }
        if (GuildManagerment.Instance.getGuild() == null)
        {
            MessageWindow.ShowAlert(LanguageConfigManager.Instance.getLanguage("s0417"));
            return false;
        }
        if (!BigLeaderConfigManager.Instance.isInActivityTime(ServerTimeKit.getSecondTime()))
        {
            UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage("BigLeader_18"), true);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Expects at least seven string-encoded elements in the order listed in the comment below. The
    /// port skips this call when the array is empty.
    /// </summary>
    public void initData(ErlArray ea)
    {
        // 积分，铜钱次数，RMB次数，上次挑战时间，剩余次数，是否可扫荡，已购买次数
        mIntegral = StringKit.toInt(ea.Value[0].getValueString());
        mCopperEnhanceTimes = StringKit.toInt(ea.Value[1].getValueString());
        mRMBEnhanceTimes = StringKit.toInt(ea.Value[2].getValueString());
        mLastChallengeTime = StringKit.toInt(ea.Value[3].getValueString());
        mCanChallengeCount = StringKit.toInt(ea.Value[4].getValueString());
        // The sweep flag arrives as a number, and any nonzero value means sweeping is allowed.
        mIsCanSweep = StringKit.toLong(ea.Value[5].getValueString()) != 0;
        mHaveBuyCount = StringKit.toInt(ea.Value[6].getValueString());
    }

    public void parseRank(ErlArray ea)
    {
        // The list is cleared first so each rank reply replaces the previous ranking instead of
        // appending to it. Entries that are not arrays are skipped, and each kept entry needs four
        // fields.
        RankManagerment.Instance.bigLeaderList.Clear();
        for (int i = 0; i < ea.Value.Length; i++)
        {
            ErlArray subEa = ea.Value[i] as ErlArray;
            if (subEa != null)
            {
                RankItemBigLeader info = new RankItemBigLeader();
                int offset = 0;
                info.uid = subEa.Value[offset++].getValueString(); //uid字段
                info.name = subEa.Value[offset++].getValueString(); // 名字
                info.serverName = subEa.Value[offset++].getValueString(); // 服务器名字
                info.integral = StringKit.toInt(subEa.Value[offset++].getValueString()); // 积分
                RankManagerment.Instance.bigLeaderList.Add(info);
            }
        }
    }
}
