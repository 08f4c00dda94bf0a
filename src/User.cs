using UnityEngine;

/// <summary>
/// The player, as the login reply describes it.
/// </summary>
public class User
{
    public string uid;

    public string name;

    public int level;

    public int vipLevel;

    public int money;

    public int rmb;

    /// <summary>
    /// Reads the login's user term: {uid, name, level, vip level, money, rmb}.
    /// </summary>
    public void parse(ErlArray array)
    {
        uid = array.Value[0].getValueString();
        name = array.Value[1].getValueString();
        level = StringKit.toInt(array.Value[2].getValueString());
        vipLevel = StringKit.toInt(array.Value[3].getValueString());
        money = StringKit.toInt(array.Value[4].getValueString());
        rmb = StringKit.toInt(array.Value[5].getValueString());
    }

    public int getMoney()
    {
        return money;
    }

    /// <summary>
    /// The battle settings, kept on the device under the player's uid: auto play, skip beasts,
    /// damage numbers (1 on, 0 off) and the play speed's index among the common speeds.
    /// </summary>
    static readonly string[] battleKeys = { "battleAuto", "battleSkipBeast", "battleDamageNumber", "battleVelocity" };

    /// <summary>
    /// Reads the login's battle term {auto, skip beasts, damage numbers, speed index}: the
    /// settings start from it where the device keeps none yet.
    /// </summary>
    public void parseBattle(ErlArray array)
    {
        for (int i = 0; i < battleKeys.Length; i++)
        {
            if (!PlayerPrefs.HasKey(uid + battleKeys[i]))
            {
                setBattleSetting(i, StringKit.toInt(array.Value[i].getValueString()));
            }
        }
    }

    int getBattleSetting(int i)
    {
        return PlayerPrefs.GetInt(uid + battleKeys[i]);
    }

    void setBattleSetting(int i, int value)
    {
        PlayerPrefs.SetInt(uid + battleKeys[i], value);
    }

    public bool getBattlePlayState()
    {
        return getBattleSetting(0) == 1;
    }

    public void setBattlePlayState(bool on)
    {
        setBattleSetting(0, on ? 1 : 0);
    }

    public bool getBattlePlaySkipBeast()
    {
        return getBattleSetting(1) == 1;
    }

    public void setBattlePlaySkipBeastState(bool on)
    {
        setBattleSetting(1, on ? 1 : 0);
    }

    public bool getBattleDamageNumberShowState()
    {
        return getBattleSetting(2) == 1;
    }

    public void setBattleDamageNumberShowState(bool on)
    {
        setBattleSetting(2, on ? 1 : 0);
    }

    public void setBattlePlayVelocity(int index)
    {
        setBattleSetting(3, index);
    }

    /// <summary>
    /// The multiplier of the stored speed.
    /// </summary>
    public float getBattlePlayVelocity()
    {
        return CommonConfigManager.Instance.getBattleCommonSample().battlePlayMultiple[getBattleSetting(3)];
    }

    /// <summary>
    /// The stored speed as shown, counted from 1.
    /// </summary>
    public int getShowBattlePlayVelocity()
    {
        return getBattleSetting(3) + 1;
    }

    public int getUserLevel()
    {
        return level;
    }

    /// <summary>
    /// Stamina at the login, its most, the seconds one point takes to grow back, the login time.
    /// </summary>
    public int pvePoint, pveMax, pveSeconds, pveTime;

    public void parsePvE(ErlArray array)
    {
        pvePoint = StringKit.toInt(array.Value[0].getValueString());
        pveMax = StringKit.toInt(array.Value[1].getValueString());
        pveSeconds = StringKit.toInt(array.Value[2].getValueString());
        pveTime = ServerTimeKit.getSecondTime();
    }

    public int getPvEPoint()
    {
        if (pvePoint >= pveMax)
        {
            return pvePoint;
        }
        return System.Math.Min(pveMax, pvePoint + (ServerTimeKit.getSecondTime() - pveTime) / pveSeconds);
    }

    // CardIntimacy
    public int getRMB()
    {
        return rmb;
    }
}
