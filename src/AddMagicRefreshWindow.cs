/*
 * Lists the equip's affixes one per line with their value text, and shows the reroll cost as
 * amount held over cost. OK sends a reroll through AddMagicFPort, and any other button just
 * closes.
 */
using UnityEngine;

/// <summary>
/// The reroll dialog: the equip's affixes and the reroll cost.
/// </summary>
public class AddMagicRefreshWindow : WindowBase
{
    public UILabel affixes;
    public UILabel costNum;
    public GoodsView cost;
    Equip equip;
    AddMagicContent content;

    public void Init(Equip equip, AddMagicContent content)
    {
        this.equip = equip;
        this.content = content;
        affixes.text = "";
        foreach (ModelAffix affix in equip.addMagic.m_ModelAffix)
        {
            affixes.text += affix.m_Attribute + " " + AddMagicManager.Instance.GetStringAtValue(affix) + "\n";
        }
        cost.init(AddMagicConfigManager.Instance.WashCost);
        costNum.text = AddMagicManager.Instance.GetWashJingPo() + "/" + AddMagicConfigManager.Instance.GetWashCost();
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        if (gameObj.name == "buttonOk")
        {
            // Closing and the content refresh happen only in the reply callback, so a reply that
            // comes back as an alert leaves the dialog open.
            FPortManager.Instance.getFPort<AddMagicFPort>().Wash(equip.uid, () =>
            {
                finishWindow();
                content.UpdateViewInfo();
            });
            return;
        }
        finishWindow();
    }
}
