/**
 * 剑会阵型Sample
 */

public class SwordConventionFormationSample : Sample
{    
    /// <summary>
    /// 战斗力
    /// </summary>
    public int CombatValue;
    /// <summary>
    /// 卡牌ID，等级，星级
    /// </summary>
    public int[][] CardIDs;
    /// <summary>
    /// 服饰ID
    /// </summary>
    public int[] SuitIDs;
    /// <summary>
    /// 异宠ID
    /// </summary>
    public int[] BeastIDs;
    /// <summary>
    /// 异宠等级
    /// </summary>
    public int[] BeastLevels;
    /// <summary>
    /// 合体技能 
    /// </summary>
    public int _unionSkillID;
    /// <summary>
    /// 合体技能等级
    /// </summary>
    public int _unionSkillLevel;
    /// <summary>
    /// Cell id read from the fourth |-separated segment.
    /// </summary>
    public int _formationCellID;

    /// <summary>
    /// Reads a record split on |: segment 0 is skipped, 1 is the combat value, 2 is skill#level, 3
    /// is the cell id, 4 holds the cards and 5 the beasts. For example,
    /// 0|1500|7#2|3|101#10#3#5@102#8#2#0|201#4 gives combat 1500, union skill 7 at level 2, cell 3,
    /// two cards and one beast 201 at level 4.
    /// </summary>
    public override void parse(int sid, string str)
    {
        this.sid = sid;

        string[] contents = str.Split('|');
        CombatValue = StringKit.toInt(contents[1]);

        string[] strs = contents[2].Split('#');
        _unionSkillID = StringKit.toInt(strs[0]);
        _unionSkillLevel = StringKit.toInt(strs[1]);

        _formationCellID = StringKit.toInt(contents[3]);

        // Each @-separated card entry is id#level#stars#suit. CardIDs and SuitIDs share the index,
        // which GetCardEquipInfo in the point info relies on.
        strs = contents[4].Split('@');
        CardIDs = new int[strs.Length][];
        SuitIDs = new int[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            string[] cardInfo = strs[i].Split('#');
            CardIDs[i] = new int[3];
            CardIDs[i][0] = StringKit.toInt(cardInfo[0]);
            CardIDs[i][1] = StringKit.toInt(cardInfo[1]);
            CardIDs[i][2] = StringKit.toInt(cardInfo[2]);
            SuitIDs[i] = StringKit.toInt(cardInfo[3]);
        }

        // Each beast entry is id#level, filling BeastIDs and BeastLevels at the same index.
        strs = contents[5].Split('@');
        BeastIDs = new int[strs.Length];
        BeastLevels = new int[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            string[] beastInfo = strs[i].Split('#');
            BeastIDs[i] = StringKit.toInt(beastInfo[0]);
            BeastLevels[i] = StringKit.toInt(beastInfo[1]);
        }
    }
}
