using System.Collections.Generic;

/// <summary>
/// A fighter in battle: its side (camp 1 or 2), its slot (1.., five to a row) and its state.
/// </summary>
public class CharacterData
{
    public int camp;

    public int TeamPosIndex;

    public AttrHolder attrHolder = new AttrHolder();

    public bool pet;

    /// <summary>
    /// For a pet, its master's slot as text.
    /// </summary>
    public string master;

    public List<BuffData> buffs = new List<BuffData>();

    public bool isDead()
    {
        return attrHolder.getHp() <= 0;
    }

    public bool isPet()
    {
        return pet;
    }

    public List<BuffData> getBuffs()
    {
        return buffs;
    }
}
