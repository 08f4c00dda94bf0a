using UnityEngine;

/// <summary>
/// Picks one of the player's equips for the enchant tab: a row a equip, named by its uid.
/// </summary>
public class EquipChooseWindow : WindowBase
{
    public UIGrid grid;
    public ButtonBase item;

    /// <summary>
    /// type 5: the equips that the enchant tab takes.
    /// </summary>
    public void Initialize(int type)
    {
        foreach (Equip equip in UiManager.Instance.getWindow<IntensifyEquipWindow>().getEquipList())
        {
            ButtonBase row = NGUITools.AddChild(grid.gameObject, item.gameObject).GetComponent<ButtonBase>();
            row.name = equip.uid;
            row.textLabel.text = equip.getName();
            row.gameObject.SetActive(true);
        }
        grid.Reposition();
        MaskWindow.UnlockUI();
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        finishWindow();
        if (gameObj.name != "close")
        {
            UiManager.Instance.getWindow<IntensifyEquipWindow>().addMagicContent.Init(StorageManagerment.Instance.getEquip(gameObj.name));
        }
    }
}
