/*
 * Shows a static rules panel. begin releases the UI mask and the closeBtn button closes the
 * window. The other overrides only call their WindowBase versions.
 */
using UnityEngine;

public class FormationSoulRuleWindow : WindowBase
{
    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }

    public override void OnNetResume()
    {
        base.OnNetResume();
    }

    #region Enable / Disable / Destroy
    protected override void DoEnable()
    {
        base.DoEnable();
    }

    public override void DoDisable()
    {
        base.DoDisable();
    }

    public override void doDestroy()
    {
        base.doDestroy();
    }
    #endregion Enable / Disable / Destroy

    #region 事件
    public override void buttonEventBase(GameObject gameObj)
    {
        base.buttonEventBase(gameObj);
        if (gameObj.name.Equals("closeBtn"))
        {
            finishWindow();
        }
    }
    #endregion 事件
}
