using UnityEngine;

/// <summary>
/// Tips on growing stronger, with a close button.
/// </summary>
public class CombatTipsWindow : WindowBase
{
    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        if (gameObj.name == "close")
        {
            finishWindow();
        }
    }
}
