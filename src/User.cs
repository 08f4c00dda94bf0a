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
}
