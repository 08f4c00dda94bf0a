/*
 * Parses one card's intimacy configuration from a '|' separated row into attribute change tables,
 * cost item sids and skill values. It also computes attribute bonuses from an intimacy level: base
 * attributes grow by a quadratic formula, and per attributes rise in steps of ten levels.
 */
using UnityEngine;

/// <summary>
/// 卡牌亲密度数据  1,卡牌sid 2,等级属性 3,进阶属性 4.升级消耗 5.技能提升概率
/// </summary>
public class CardIntimacySample
{
    public int sid;
    public int[] costPropSids;
    public CardIntimacyAttrChange[] baseAttrChanges;
    public CardIntimacyAttrChange[] perAttrChanges;
    public float[] addSkillPres;

    public CardIntimacySample()
    {
    }

    /// <summary>
    /// Field 0 of the row is skipped, and the sid comes from the parameter. Fields 1 to 4 are base
    /// attributes, per attributes, '#' separated cost sids and ',' separated skill values, so a row
    /// with fewer than five fields throws.
    /// </summary>
    public void parse(int sid, string dataStr)
    {
        this.sid = sid;
        string[] arr = dataStr.Split('|');
        int index = 1;
        parseBaseAttrbute(arr[index++]);
        parsePerAttrbute(arr[index++]);
        costPropSids = StringKit.toArrayInt(arr[index++], '#');
        addSkillPres = StringKit.toFloatArray(arr[index++],',');
    }

    private void parseBaseAttrbute(string dataStr)
    {
        string[] arr = dataStr.Split('#');
        baseAttrChanges = new CardIntimacyAttrChange[arr.Length];
        for (int i = 0; i < arr.Length; i++)
        {
            baseAttrChanges[i] = new CardIntimacyAttrChange(arr[i],true);
        }
    }

    private void parsePerAttrbute(string dataStr)
    {
        string[] arr = dataStr.Split('#');
        perAttrChanges = new CardIntimacyAttrChange[arr.Length];
        for (int i = 0; i < arr.Length; i++)
        {
            perAttrChanges[i] = new CardIntimacyAttrChange(arr[i],false);
        }
    }
}

/// <summary>
/// 属性变化
/// </summary>
public class CardIntimacyAttrChange
{
    public string type;
    public int a;
    public int b;
    public int c;
    public int x;

    /// <summary>
    /// Base entries need the form 'type,a,b,c' and per entries 'type,x'. Any other part count
    /// leaves type null and the numbers at 0.
    /// </summary>
    public CardIntimacyAttrChange(string str,bool isBaseAttr)
    {
        string[] arr = str.Split(',');
        if (isBaseAttr)
        {
            if (arr.Length != 4)
            {
                return;
            }
            type = arr[0];
            a = StringKit.toInt(arr[1]);
            b = StringKit.toInt(arr[2]);
            c = StringKit.toInt(arr[3]);
        }
        else
        {
            if (arr.Length != 2)
            {
                return;
            }
            type = arr[0];
            x = StringKit.toInt(arr[1]);
        }
    }

    /// <summary>
    /// Level 1 gives a. For example, a=10, b=5, c=2 at level 4 gives 10 + 15 + 2*3*2/2 = 31.
    /// (lv-1)(lv-2) is a product of consecutive integers, so the division by 2 is exact.
    /// </summary>
    public int getAttrValue(int lv)
    {
        if (lv <= 0)
        {
            return 0;
        }
        return a + b * (lv - 1) + c * (lv - 1) * (lv - 2) / 2;
    }

    /// <summary>
    /// Integer division comes first: level 25 with x=3 gives 2*3 = 6, and any level below 10 gives
    /// 0.
    /// </summary>
    public int getPreAttrValue(int lv)
    {
        return lv/10 * x;
    }

    public string getPreAttrValueShow(int lv)
    {
        return "+" + getPreAttrValue(lv)+"%";
    }
}
