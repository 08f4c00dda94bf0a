/*
 * Holds a fetter row, sid|text|required spirit sids split by ','|effects. The effects stay raw
 * text until toAttrEffect splits them on '#', and checkConditions tests the placed sids against
 * the required ones.
 */
using System.Collections.Generic;

public class FormationSoulFettersSample : Sample
{
    public string desc;
    int[] conditions;
    string effects;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        string[] f = str.Split('|');
        desc = f[1];
        conditions = StringKit.toArrayInt(f[2], ',');
        effects = f[3];
    }

    public AttrEffect[] toAttrEffect()
    {
        return AttrEffect.parseAttr(effects, '#');
    }

    /// <summary>
    /// Met when every spirit it needs is among the placed ones.
    /// </summary>
    public bool checkConditions(List<int> placedSids)
    {
        // With no required sids the loop never runs, so the result is true.
        foreach (int sid in conditions)
        {
            if (!placedSids.Contains(sid))
            {
                return false;
            }
        }
        return true;
    }
}
