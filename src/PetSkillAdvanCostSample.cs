using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A row has the form "oldSid|newSid|costs". Cost entries are split by '#' and each entry's fields
/// by ','. A row with fewer than three '|' fields throws when parsed.
/// </summary>
public class PetSkillAdvanCostSample : Sample
{
    public List<PrizeSample> psList;
    public int oldSkillSid;
    public int newSkillSid;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        string[] strs = str.Split('|');
        oldSkillSid = StringKit.toInt(strs[0]);
        newSkillSid = StringKit.toInt(strs[1]);
        parseCost(strs[2]);
    }

    private void parseCost(string str)
    {
        psList = new List<PrizeSample>();
        // Cost entries keep their table order. The window reads them by index.
        string[] strs = str.Split('#');
        for (int i = 0; i < strs.Length; i++)
        {
            PrizeSample prizeSample = new PrizeSample(strs[i], ',');
            if (prizeSample != null)
            {
                psList.Add(prizeSample);
            }
        }
    }
}
