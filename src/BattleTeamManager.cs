using System.Collections.Generic;

/// <summary>
/// One side of a battle: its fighters, pets among them, in slot order.
/// </summary>
public class BattleTeamManager
{
    public List<CharacterData> fighters = new List<CharacterData>();

    public void add(CharacterData fighter)
    {
        int index = fighters.FindIndex(f => f.TeamPosIndex > fighter.TeamPosIndex);
        fighters.Insert(index < 0 ? fighters.Count : index, fighter);
    }

    /// <summary>
    /// The fighters that are not pets, in slot order.
    /// </summary>
    public List<CharacterData> getPlayers()
    {
        return fighters.FindAll(f => !f.isPet());
    }

    public CharacterData getPlayerByTeamPosIndex(int pos)
    {
        return getPlayers().Find(f => f.TeamPosIndex == pos);
    }
}
