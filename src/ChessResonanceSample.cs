/*
 * Holds one resonance config row, parsed from '|'-separated fields starting at field 1, and turns
 * a level into a single attribute of the row's type.
 */
using System;

public class ChessResonanceSample : Sample
{
    public string name;
    public string desc;
    public int maxLevel;
    public float baseAttr;
    public float levelUpValue;

    string type;
    
    public ChessResonanceSample()
    {
    }
    
    public override void parse(int sid, String str)
    {
        base.parse(sid, str);

        string[] strArray = str.Split('|');
        
        this.sid = sid;
        int index = 1;
        
        name = strArray[index++];
        type = strArray[index++];
        desc = strArray[index++];
        maxLevel = StringKit.toInt(strArray[index++]);
        baseAttr = StringKit.toFloat(strArray[index++]);

        levelUpValue = StringKit.toFloat(strArray[index++]);
    }

    public CardBaseAttribute getTotalEffectByLevel(int level)
    {
        // The value grows linearly: baseAttr 5, levelUpValue 0.5 and level 4 give type + ",7".
        return new CardBaseAttribute(type + "," + (baseAttr + level * levelUpValue));
    }
    

}
