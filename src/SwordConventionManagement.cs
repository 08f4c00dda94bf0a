using System;
using System.Collections.Generic;

/// <summary>
/// The guessing event: its settings (row 118 of the common table: currency prop|least bet|the entry
/// page's prizes "type,sid,num" split by ';'), its lineup table and the lineups of the last get_info.
/// </summary>
public class SwordConventionManagement : SampleConfigManager
{
    /// <summary>
    /// The server's rates are odds times 100000.
    /// </summary>
    public readonly float CentRate = 0.00001f;

    public SwordConventionPointInfo[] Points = new SwordConventionPointInfo[0];

    public SwordConventionManagement()
    {
        readConfig("swordConvention");
    }

    public static SwordConventionManagement Instance
    {
        get { return SingleManager.Instance.getInstance<SwordConventionManagement>(); }
    }

    private string setting(int col)
    {
        return CommonConfigManager.Instance.getColStr(118, col);
    }

    public PrizeSample Currency
    {
        get { return new PrizeSample((int)Goods.TYPE.PROP, StringKit.toInt(setting(1)), CurrencyNum); }
    }

    public int CurrencyNum
    {
        get { return StorageManagerment.Instance.getPropNum(StringKit.toInt(setting(1))); }
    }

    public int MinSupportNum
    {
        get { return StringKit.toInt(setting(2)); }
    }

    public List<PrizeSample> GetEntranceDisplayItems()
    {
        return new List<PrizeSample>(Array.ConvertAll(setting(3).Split(';'), prize => new PrizeSample(prize, ',')));
    }

    public CardEquipInfo GetCardEquipInfo(int id)
    {
        return new CardEquipInfo(id);
    }

    /// <summary>
    /// get_info's lineups, each {id, won 1/0, lineup sid (0: only its report), report id (-1: none),
    /// rate, the player's bet}.
    /// </summary>
    public void ServerGetInfo(CallBack<bool> callback)
    {
        FPortManager.Instance.getFPort<SwordConventionFPort>().GetInfo(value =>
        {
            Points = Array.ConvertAll(value.Value, term =>
            {
                ErlType[] f = (term as ErlArray).Value;
                int id = StringKit.toInt(f[0].getValueString());
                bool won = f[1].getValueString() == "1";
                long report = StringKit.toLong(f[3].getValueString());
                SwordConventionFormationSample formation = getSampleBySid<SwordConventionFormationSample>(StringKit.toInt(f[2].getValueString()));
                SwordConventionPointInfo info = formation == null ? new SwordConventionPointInfo(id, won, report) : new SwordConventionPointInfo(id, won, formation);
                info.BatttleReportID = report;
                info.RawSupportRate = StringKit.toInt(f[4].getValueString());
                info.CurrentSupportNum = StringKit.toInt(f[5].getValueString());
                return info;
            });
            callback(true);
        });
    }
}
