/*
 * Unpacks a server pet term into a Pet, its equips, an optional artifact, its combat and its
 * attributes; the five positions must come in that order.
 */
using System.Collections.Generic;

/// <summary>
/// A pet as the server describes it: {pet, {equips}, artifact equip or {}, combat, {hp,att,def,mag,agi}}.
/// </summary>
public class ServerPetMsg
{
    public Pet showPet;
    public List<Equip> showEquips = new List<Equip>();
    public Equip showArtifact;
    public int showCombat;
    public CardBaseAttribute allAttr = new CardBaseAttribute();

    public ServerPetMsg(ErlArray term)
    {
        ErlType[] v = term.Value;
        showPet = new Pet(v[0] as ErlArray);
        // Each equip term becomes an Equip, kept in the reply's order.
        foreach (ErlType equip in (v[1] as ErlArray).Value)
        {
            showEquips.Add(new Equip(equip as ErlArray));
        }
        ErlArray artifact = v[2] as ErlArray;
        // An empty term at position 2 means no artifact, so showArtifact is null.
        showArtifact = artifact.Length > 0 ? new Equip(artifact) : null;
        showCombat = StringKit.toInt(v[3].getValueString());
        // Attributes come in the fixed order hp, attack, defence, magic, agility.
        ErlType[] attr = (v[4] as ErlArray).Value;
        allAttr.hp = StringKit.toFloat(attr[0].getValueString());
        allAttr.attack = StringKit.toFloat(attr[1].getValueString());
        allAttr.defecse = StringKit.toFloat(attr[2].getValueString());
        allAttr.magic = StringKit.toFloat(attr[3].getValueString());
        allAttr.agile = StringKit.toFloat(attr[4].getValueString());
    }
}
