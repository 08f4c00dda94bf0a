using UnityEngine;

/// <summary>
/// The equipment window with its enchant tab, opened for one of the player's equips.
/// </summary>
public class IntensifyEquipWindow : WindowBase
{
    public AddMagicContent addMagicContent;
    public UILabel equipName;

    public void init(Equip equip)
    {
        addMagicContent.Init(equip);
    }

    public void updateEquip(Equip equip)
    {
        equipName.text = equip.getName();
    }

    /// <summary>
    /// The player's equips that can be enchanted, which the tab's arrows browse.
    /// </summary>
    public Equip[] getEquipList()
    {
        return StorageManagerment.Instance.equips.FindAll(equip => equip.getQualityId() >= AddMagicConfigManager.Instance.GetMinQuality() && equip.getJob() != 3).ToArray();
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        if (gameObj.name == "close")
        {
            finishWindow();
        }
    }
}
