using System.Collections.Generic;

/// <summary>
/// The player's armies, from the login, and the active one, which goes into missions.
/// </summary>
public class ArmyManager
{
    public List<Army> armies = new List<Army>();

    public int activeId;

    public static ArmyManager Instance
    {
        get { return SingleManager.Instance.getInstance<ArmyManager>(); }
    }

    /// <summary>
    /// Reads the login's army term: {active army id, {army, ...}}, an army its id or {id, {card sid, ...}}.
    /// </summary>
    public void parse(ErlArray array)
    {
        activeId = StringKit.toInt(array.Value[0].getValueString());
        armies.Clear();
        foreach (ErlType id in (array.Value[1] as ErlArray).Value)
        {
            ErlArray withCards = id as ErlArray;
            if (withCards != null)
            {
                armies.Add(new Army { armyid = StringKit.toInt(withCards.Value[0].getValueString()), cards = CardManagerment.Instance.createCards(withCards.Value[1] as ErlArray) });
                continue;
            }
            armies.Add(new Army { armyid = StringKit.toInt(id.getValueString()) });
        }
    }

    /// <summary>
    /// The active army must be one the player has; else the first army becomes active.
    /// </summary>
    public void checkFormation()
    {
        if (getActiveArmy() == null && armies.Count > 0)
        {
            activeId = armies[0].armyid;
        }
    }

    public Army getActiveArmy()
    {
        return armies.Find(a => a.armyid == activeId);
    }

    /// <summary>
    /// The army the player fights with: the active one, after checkFormation.
    /// </summary>
    public Army getArmy()
    {
        checkFormation();
        return getActiveArmy();
    }
}
