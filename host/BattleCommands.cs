using System;
using System.Linq;
using System.Reflection;
using skill.model;

/// <summary>
/// The host's way into a battle, which nothing in the game starts yet: places fighters into the
/// sides of the battle begun with BattleManager.startBattle, and runs a chain of target settings.
/// </summary>
public static class BattleCommands
{
    /// <summary>
    /// place camp slot key=value...: a key names a field of CharacterData or AttrHolder;
    /// buff=type@camp:slot gives a buff of that type cast by the fighter placed there.
    /// </summary>
    public static void Place(string[] words)
    {
        var fighter = new CharacterData { camp = int.Parse(words[1]), TeamPosIndex = int.Parse(words[2]) };
        foreach (string[] kv in words.Skip(3).Select(w => w.Split('=')))
        {
            if (kv[0] == "buff")
            {
                string[] buff = kv[1].Split('@');
                var transmitter = new DataTransmitter { source = Find(buff[1]) };
                var skill = new Skill { effect = new SkillEffect { formula = new SkillFormula { dataTransmitter = transmitter } } };
                fighter.buffs.Add(new BuffData { sample = new BuffSample { type = int.Parse(buff[0]) }, skill = skill });
                continue;
            }
            object on = typeof(CharacterData).GetField(kv[0]) != null ? fighter : fighter.attrHolder;
            FieldInfo field = on.GetType().GetField(kv[0]);
            field.SetValue(on, Convert.ChangeType(kv[1], field.FieldType));
        }
        BattleManager.Instance.getBattleTeamManager(fighter.camp).add(fighter);
    }

    /// <summary>
    /// select casterCamp:slot targetCamp:slot setting...: prints the fighters that the chain leaves.
    /// </summary>
    public static void Select(string[] words)
    {
        var left = BattleManager.Instance.selectTargets(Find(words[1]), Find(words[2]), words.Skip(3).ToArray());
        Console.WriteLine("left: " + string.Join(" ", left.Select(f => f == null ? "null" : f.camp + ":" + f.TeamPosIndex)));
    }

    static CharacterData Find(string pos)
    {
        string[] p = pos.Split(':');
        return BattleManager.Instance.getBattleTeamManager(int.Parse(p[0])).fighters.Find(f => f.TeamPosIndex == int.Parse(p[1]));
    }
}
