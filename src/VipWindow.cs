using UnityEngine;

/// <summary>
/// The VIP and recharge window: one child a tab, shown by changeChild. Nothing is bought here.
/// </summary>
public class VipWindow : WindowBase
{
    public const int TYPE1 = 1, TYPE2 = 2;
    public GameObject vip;
    public GameObject recharge;

    public void changeChild(int type)
    {
        vip.SetActive(type == TYPE1);
        recharge.SetActive(type == TYPE2);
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
        }
    }
}
