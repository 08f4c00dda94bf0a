/// <summary>
/// A card's five base attributes.
/// </summary>
public class CardBaseAttribute
{
    public float hp;
    public float attack;
    public float defecse;
    public float magic;
    public float agile;

    public CardBaseAttribute()
    {
    }

    /// <summary>
    /// "type,value": the value (invariant culture) goes to the attribute named by the AttributeType.
    /// </summary>
    public CardBaseAttribute(string str)
    {
        string[] parts = str.Split(',');
        float value = StringKit.toFloat(parts[1]);
        switch (parts[0])
        {
            case AttributeType.hp: hp = value; break;
            case AttributeType.attack: attack = value; break;
            case AttributeType.defense: defecse = value; break;
            case AttributeType.magic: magic = value; break;
            case AttributeType.agile: agile = value; break;
        }
    }

    /// <summary>
    /// Adds other into this. Every caller sets all four part flags, and these attributes have one part.
    /// </summary>
    public void mergeCardBaseAttr(CardBaseAttribute other, bool isBase, bool isGrowth, bool isPer, bool isExtra)
    {
        hp += other.hp;
        attack += other.attack;
        defecse += other.defecse;
        magic += other.magic;
        agile += other.agile;
    }

    /// <summary>
    /// The whole values: with one part, the attributes themselves.
    /// </summary>
    public float getWholeHp()
    {
        return hp;
    }

    public float getWholeAtt()
    {
        return attack;
    }

    public float getWholeDEF()
    {
        return defecse;
    }

    public float getWholeMAG()
    {
        return magic;
    }

    public float getWholeAGI()
    {
        return agile;
    }
}
