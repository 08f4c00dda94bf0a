using System.Collections.Generic;

/// <summary>
/// The exchange table and how many of each exchange were used (login key exchange).
/// </summary>
public class ExchangeManagerment : SampleConfigManager
{
    private Dictionary<int, int> used = new Dictionary<int, int>();

    public ExchangeManagerment()
    {
        readConfig("exchange");
    }

    public static ExchangeManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<ExchangeManagerment>(); }
    }

    /// <summary>
    /// The login's [{sid,used}...].
    /// </summary>
    public void parse(ErlArray array)
    {
        foreach (ErlType item in array.Value)
        {
            ErlType[] pair = (item as ErlArray).Value;
            used[StringKit.toInt(pair[0].getValueString())] = StringKit.toInt(pair[1].getValueString());
        }
    }

    public int getUsed(int sid)
    {
        int num;
        used.TryGetValue(sid, out num);
        return num;
    }

    public void addUsed(int sid, int num)
    {
        used[sid] = getUsed(sid) + num;
    }

    /// <summary>
    /// The exchanges of that kind, in the table's order.
    /// </summary>
    public List<Exchange> getMartialFamExchanges(int kind)
    {
        List<Exchange> list = new List<Exchange>();
        foreach (int sid in loadRows("exchange").Keys)
        {
            if (getSampleBySid<ExchangeSample>(sid).kind == kind)
            {
                list.Add(new Exchange(sid));
            }
        }
        return list;
    }
}
