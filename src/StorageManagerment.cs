using System.Collections.Generic;

/// <summary>
/// What the player holds: props by sid and pets, from the login reply.
/// </summary>
public class StorageManagerment
{
    public Dictionary<int, int> props = new Dictionary<int, int>();
    public List<Pet> pets = new List<Pet>();

    public static StorageManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<StorageManagerment>(); }
    }

    /// <summary>
    /// The login's props, {{sid,num}...}.
    /// </summary>
    public void parseProps(ErlArray array)
    {
        foreach (ErlType item in array.Value)
        {
            ErlType[] prop = (item as ErlArray).Value;
            props[StringKit.toInt(prop[0].getValueString())] = StringKit.toInt(prop[1].getValueString());
        }
    }

    /// <summary>
    /// The login's pets, each a pet term.
    /// </summary>
    public void parsePets(ErlArray array)
    {
        foreach (ErlType item in array.Value)
        {
            pets.Add(new Pet(item as ErlArray));
        }
    }

    public int getPropNum(int sid)
    {
        int num;
        props.TryGetValue(sid, out num);
        return num;
    }

    public Pet getPet(string uid)
    {
        return pets.Find(pet => pet.uid == uid);
    }

    // Awards add to the props held
    public void addProp(int sid, int num)
    {
        props[sid] = getPropNum(sid) + num;
    }

    public List<Equip> equips = new List<Equip>();

    /// <summary>
    /// The login's equips of the player, each {uid,sid}.
    /// </summary>
    public void parseEquips(ErlArray array)
    {
        foreach (ErlType item in array.Value)
        {
            equips.Add(new Equip(item as ErlArray));
        }
    }

    public Equip getEquip(string uid)
    {
        return equips.Find(equip => equip.uid == uid);
    }

    // The player's spirits, login key formation_souls
    public List<FormationSoul> formationSouls = new List<FormationSoul>();

    public void parseFormationSouls(ErlArray array)
    {
        foreach (ErlType item in array.Value)
        {
            formationSouls.Add(new FormationSoul(item as ErlArray));
        }
    }

    public FormationSoul getFormationSoulByUid(string uid)
    {
        return formationSouls.Find(soul => soul.uid == uid);
    }

    public System.Collections.ArrayList getCanReturnFormationSouls()
    {
        return new System.Collections.ArrayList(formationSouls.FindAll(soul => soul.isCanReturn()));
    }
}
