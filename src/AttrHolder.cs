/// <summary>
/// A fighter's attributes in battle.
/// </summary>
public class AttrHolder
{
    public long hp;

    /// <summary>
    /// Unlike the other attributes, MaxHp has no getter and is read as a field.
    /// </summary>
    public long MaxHp;

    public long magic;

    public long defense;

    public long agile;

    public long physicsAttack;

    public int anger;

    public long getHp()
    {
        return hp;
    }

    /// <summary>
    /// Each getTotal getter returns its field as stored, with nothing added here.
    /// </summary>
    public long getTotalMagic()
    {
        return magic;
    }

    /// <summary>
    /// Physics defense is the defense field.
    /// </summary>
    public long getTotalPhysicsDefense()
    {
        return defense;
    }

    public long getTotalAgile()
    {
        return agile;
    }

    public long getTotalPhysicsAttack()
    {
        return physicsAttack;
    }

    public int getNowAnger()
    {
        return anger;
    }
}
