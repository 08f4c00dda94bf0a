/*
 * Asks before enchanting; the check object's active state is the "don't remind again" tick.
 */
using UnityEngine;

/// <summary>
/// Confirms an enchant over existing affixes, with "don't remind again".
/// </summary>
public class RefreshOKWindow : WindowBase
{
    public UILabel content;
    public GameObject check;
    AddMagicContent addMagic;

    public void Init(AddMagicContent addMagic)
    {
        this.addMagic = addMagic;
        content.text = Language("FuMo_4");
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        if (gameObj.name == "noRemind")
        {
            check.SetActive(!check.activeSelf);
            MaskWindow.UnlockUI();
            return;
        }
        // Every other button closes the window. Only OK saves the tick and runs the enchant, so
        // cancel leaves the setting unchanged.
        finishWindow();
        if (gameObj.name == "buttonOk")
        {
            AddMagicManager.Instance.noShowNotarize = check.activeSelf;
            addMagic.AddMagicEvent();
        }
    }
}
