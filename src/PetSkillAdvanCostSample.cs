/*
 * Holds one advance config row: the skill sid being replaced, the sid it becomes, and an ordered
 * list of cost entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetSkillAdvanCostSample : Sample
{
    public List<PrizeSample> psList;
    public int oldSkillSid;
    public int newSkillSid;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        // At least three '|' fields are read: "5|7|A#B" sets oldSkillSid 5 and newSkillSid 7, and
        // passes "A#B" to parseCost.
        string[] fields = str.Split('|');
        oldSkillSid = StringKit.toInt(fields[0]);
        newSkillSid = StringKit.toInt(fields[1]);
        parseCost(fields[2]);
    }

    private void parseCost(string str)
    {
        psList = new List<PrizeSample>();
        // Each '#' entry becomes one PrizeSample split on ',', in order, so list position matches
        // entry position.
        string[] entries = str.Split('#');
        for (int i = 0; i < entries.Length; i++)
        {
            PrizeSample prizeSample = new PrizeSample(entries[i], ',');
            if (prizeSample != null)
            {
                psList.Add(prizeSample);
            }
        }
    }
}
