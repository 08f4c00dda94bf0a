using System;
using System.Collections.Generic;

/// <summary>
/// The battle: its data, its two sides (camps 1 and 2) and its seeded random numbers. It narrows
/// the fighters to a skill's targets through the filters that its settings name.
/// </summary>
public class BattleManager
{
    public static BattleData battleData;

    private BattleTeamManager[] teams;

    private Random random;

    public static BattleManager Instance
    {
        get
        {
            return SingleManager.Instance.getInstance<BattleManager>();
        }
    }

    /// <summary>
    /// A new battle of that type with both sides empty; its random numbers follow the seed.
    /// </summary>
    public void startBattle(int battleType, int seed)
    {
        battleData = new BattleData();
        battleData.battleType = battleType;
        teams = new BattleTeamManager[] { new BattleTeamManager(), new BattleTeamManager() };
        random = new Random(seed);
    }

    public BattleTeamManager getBattleTeamManager(int camp)
    {
        return camp == 1 || camp == 2 ? teams[camp - 1] : null;
    }

    /// <summary>
    /// From min up to but not including max.
    /// </summary>
    public int randomValue(int min, int max)
    {
        return random.Next(min, max);
    }

    /// <summary>
    /// All fighters, camp 1 then camp 2, narrowed by each setting in order. A setting such as
    /// "row,1,2" builds the filter its first word names (RowSelecter) and hands it the words.
    /// </summary>
    public List<CharacterData> selectTargets(CharacterData source, CharacterData target, string[] settings)
    {
        List<CharacterData> list = new List<CharacterData>();
        foreach (BattleTeamManager team in teams)
        {
            ListKit.AddRange(list, team.fighters);
        }
        foreach (string setting in settings)
        {
            string[] str = setting.Split(',');
            Type type = typeof(BaseSelecter).Assembly.GetType(char.ToUpper(str[0][0]) + str[0].Substring(1) + "Selecter");
            BaseSelecter selecter = (BaseSelecter)Activator.CreateInstance(type);
            selecter.parse(str);
            selecter.setSource(source);
            selecter.selecter(target, list);
        }
        return list;
    }
}
