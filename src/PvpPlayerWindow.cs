using UnityEngine;

/// <summary>
/// Another player's info: name, level and combat.
/// </summary>
public class PvpPlayerWindow : WindowBase
{
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel combatLabel;
    private CallBack closeCallback;

    /// <summary>
    /// campJob names where the dialog opens from, for the actions other places offer; the bracket's
    /// (18) offers none. closeCallback, when set, runs once the dialog has closed.
    /// </summary>
    public void initInfoFromCampJob(int campJob, PvpOppInfo info, CallBack closeCallback)
    {
        this.closeCallback = closeCallback;
        nameLabel.text = info.name;
        levelLabel.text = info.level.ToString();
        combatLabel.text = info.combat.ToString();
    }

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
            if (closeCallback != null)
            {
                closeCallback();
            }
        }
    }
}
