/*
 * Fills the rules text from FuMo_5 with the opening level and lowest quality, unlocks the UI, and
 * closes on any button.
 */
using UnityEngine;

/// <summary>
/// The enchant rules.
/// </summary>
public class AddMagicTipsWindow : WindowBase
{
    public UILabel content;

    public void InitWindow()
    {
        content.text = Language("FuMo_5", AddMagicConfigManager.Instance.GetOpenLv, AddMagicConfigManager.Instance.GetMinQuality());
        MaskWindow.UnlockUI();
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        finishWindow();
    }
}
