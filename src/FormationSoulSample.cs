using System.Collections.Generic;

/// <summary>
/// A spirit of the table (formationSoul.txt): sid|name|icon|quality|attributes, each
/// type,value at level 0,growth a level (#)|refund a level (type,sid,num#...)|refund an evolution.
/// </summary>
public class FormationSoulSample : Sample
{
    public string name;
    public int iconId;
    public int qualityId;
    public string attrs;
    string levelReturn;
    string evoReturn;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        string[] f = str.Split('|');
        name = f[1];
        iconId = StringKit.toInt(f[2]);
        qualityId = StringKit.toInt(f[3]);
        attrs = f[4];
        levelReturn = f[5];
        evoReturn = f[6];
    }

    /// <summary>
    /// What a reset gives back: the refund a level times the level, then the refund an evolution
    /// times the evolution level.
    /// </summary>
    public PrizeSample[] getReturnCost(int level, int evoLevel)
    {
        List<PrizeSample> prizes = new List<PrizeSample>();
        addReturn(prizes, levelReturn, level);
        addReturn(prizes, evoReturn, evoLevel);
        return prizes.ToArray();
    }

    static void addReturn(List<PrizeSample> prizes, string str, int times)
    {
        if (times == 0)
        {
            return;
        }
        foreach (string part in str.Split('#'))
        {
            PrizeSample prize = new PrizeSample(part, ',');
            prize.num *= times;
            prizes.Add(prize);
        }
    }
}
