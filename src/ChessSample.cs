/*
 * Holds one chess config row parsed from '|'-separated fields and derives the chess's stats for a
 * level from it. parse fills the name strings, battle levels, two '#'-grouped int tables, a
 * per-step cost table and an attribute table. The level methods read rows 0 to 6 of attributes, so
 * a row needs at least seven '#'-separated groups of three numbers for every method to work. Total
 * methods give the value at a level; increase methods give the gain from that level to the next.
 */
using System;

public class ChessSample : Sample
{
    public string chessName;
    public string modelName;
    public string subtitle;
    public int[] battleLv;
    public int[][] bossBrothers;
    public int[][] beasts;
    public PrizeSample[][] cost;
    public int[][] attributes;
    
    public ChessSample()
    {
    }
    
    public override void parse(int sid, String str)
    {
        base.parse(sid, str);

        string[] strArray = str.Split('|');
        string[] temp = null;
        
        this.sid = sid;
        // Field 0 is not read here. Parsing starts at field 1, and the fields must come in exactly
        // this order.
        int index = 1;
        

        chessName = strArray[index++];
        modelName = strArray[index++];
        subtitle = strArray[index++];
        battleLv = StringKit.toArrayInt(strArray[index++]);
        
        // '#' separates groups, and each group is parsed into its own int array.
        temp = strArray[index++].Split('#');
        int count = temp.Length;
        bossBrothers = new int[count][];
        for (int i = 0; i < count; i++)
            bossBrothers[i] = StringKit.toArrayInt(temp[i]);

        temp = strArray[index++].Split('#');
        count = temp.Length;
        beasts = new int[count][];
        for (int i = 0; i < count; i++)
            beasts[i] = StringKit.toArrayInt(temp[i]);

        int moneyCost = StringKit.toInt(strArray[index++]);	            // 金钱消耗
        int diamondCost = StringKit.toInt(strArray[index++]);	            // 水晶消耗
        int[] baseCosts = StringKit.toInArray(strArray[index++]);       // 基础消耗
        count = baseCosts.Length;

        // There is one cost entry per base cost: a coin prize of moneyCost times the base value,
        // and a prop prize built with diamondCost and the base value. For example, moneyCost 100
        // and base costs 1,3 give coin amounts 100 and 300.
        cost = new PrizeSample[count][];
        for (int i = 0; i < count; i++)
            cost[i] = new PrizeSample[2] { new PrizeSample((int)Goods.TYPE.COIN, 0, moneyCost * baseCosts[i]), new PrizeSample((int)Goods.TYPE.PROP, diamondCost, baseCosts[i]) };

        temp = strArray[index++].Split('#');
        count = temp.Length;
        attributes = new int[count][];
        for (int i = 0; i < count; i++)
            attributes[i] = StringKit.toInArray(temp[i]);
    }

    public CardBaseAttribute getTotalAttributeByLevel(int level)
    {
        CardBaseAttribute result = new CardBaseAttribute();

        // Each stat is base + step * level * (1 + level / 10) + bonus * (level / 10) with integer
        // division, so the multiplier on step rises by one every ten levels. For level 12 with row
        // 10,5,3: 10 + 5*12*2 + 3*1 = 133.
        result.mergeCardBaseAttr(new CardBaseAttribute(AttributeType.hp + "," + (attributes[0][0] + attributes[0][1] * level * (1 + level / 10) + attributes[0][2] * (level / 10))), true, true, true, true);
        result.mergeCardBaseAttr(new CardBaseAttribute(AttributeType.attack + "," + (attributes[1][0] + attributes[1][1] * level * (1 + level / 10) + attributes[1][2] * (level / 10))), true, true, true, true);
        result.mergeCardBaseAttr(new CardBaseAttribute(AttributeType.defense + "," + (attributes[2][0] + attributes[2][1] * level * (1 + level / 10) + attributes[2][2] * (level / 10))), true, true, true, true);
        result.mergeCardBaseAttr(new CardBaseAttribute(AttributeType.magic + "," + (attributes[3][0] + attributes[3][1] * level * (1 + level / 10) + attributes[3][2] * (level / 10))), true, true, true, true);
        result.mergeCardBaseAttr(new CardBaseAttribute(AttributeType.agile + "," + (attributes[4][0] + attributes[4][1] * level * (1 + level / 10) + attributes[4][2] * (level / 10))), true, true, true, true);

        return result;
    }

    public CardBaseAttribute getIncreaseAttributeByLevel(int level)
    {
        // Shifting level up by one makes each formula the total at level+1 minus the total at the
        // old level, and the base term cancels. For level 9 with step 5 and bonus 3: 5*10*2 + 3 -
        // 5*9*1 = 58.
        level += 1;

        CardBaseAttribute result = new CardBaseAttribute();

        result.mergeCardBaseAttr(new CardBaseAttribute(AttributeType.hp + "," + (attributes[0][1] * level * (1 + level / 10) + attributes[0][2] * (level / 10) - attributes[0][1] * (level - 1) * (1 + (level - 1) / 10) - attributes[0][2] * ((level - 1) / 10))), true, true, true, true);
        result.mergeCardBaseAttr(new CardBaseAttribute(AttributeType.attack + "," + (attributes[1][1] * level * (1 + level / 10) + attributes[1][2] * (level / 10) - attributes[1][1] * (level - 1) * (1 + (level - 1) / 10) - attributes[1][2] * ((level - 1) / 10))), true, true, true, true);
        result.mergeCardBaseAttr(new CardBaseAttribute(AttributeType.defense + "," + (attributes[2][1] * level * (1 + level / 10) + attributes[2][2] * (level / 10) - attributes[2][1] * (level - 1) * (1 + (level - 1) / 10) - attributes[2][2] * ((level - 1) / 10))), true, true, true, true);
        result.mergeCardBaseAttr(new CardBaseAttribute(AttributeType.magic + "," + (attributes[3][1] * level * (1 + level / 10) + attributes[3][2] * (level / 10) - attributes[3][1] * (level - 1) * (1 + (level - 1) / 10) - attributes[3][2] * ((level - 1) / 10))), true, true, true, true);
        result.mergeCardBaseAttr(new CardBaseAttribute(AttributeType.agile + "," + (attributes[4][1] * level * (1 + level / 10) + attributes[4][2] * (level / 10) - attributes[4][1] * (level - 1) * (1 + (level - 1) / 10) - attributes[4][2] * ((level - 1) / 10))), true, true, true, true);

        return result;
    }



    public int getAddDamageValue(int level)
    {
        // Same shape as the stat formula, but using row 5 and a multiplier that steps every 20
        // levels; getSubDamageValue uses row 6.
        return attributes[5][0] + attributes[5][1] * level * (1 + level / 20) + attributes[5][2] * (level / 20);
    }

    public int getSubDamageValue(int level)
    {
        return attributes[6][0] + attributes[6][1] * level * (1 + level / 20) + attributes[6][2] * (level / 20);
    }

    public int getAddDamageIncreaseValue(int level)
    {
        level += 1;
        // Gain from level to level+1 on the 20-level step. For old level 19 with step 2 and bonus
        // 4: 2*20*2 + 4 - 2*19 = 46.
        return attributes[5][1] * level * (1 + level / 20) + attributes[5][2] * (level / 20) - attributes[5][1] * (level - 1) * (1 + (level - 1) / 20) - attributes[5][2] * ((level - 1) / 20);
    }

    public int getSubDamageReduceValue(int level)
    {
        level += 1;
        return attributes[6][1] * level * (1 + level / 20) + attributes[6][2] * (level / 20) - attributes[6][1] * (level - 1) * (1 + (level - 1) / 20) - attributes[6][2] * ((level - 1) / 20);
    }
}
