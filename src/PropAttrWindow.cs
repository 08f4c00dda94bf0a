using UnityEngine;

/// <summary>
/// A prop's info: its icon, its name in its quality's colour and how many the player holds.
/// </summary>
public class PropAttrWindow : WindowBase
{
    public UITexture icon;
    public UILabel propName;
    public UILabel num;

    public void Initialize(Prop prop)
    {
        PrizeSample prize = new PrizeSample((int)Goods.TYPE.PROP, prop.sid, 1);
        ResourcesManager.Instance.LoadAssetBundleTexture(prize.getIconPath(), icon);
        propName.text = QualityManagerment.getQualityColor(prize.getQuality()) + prize.getPrizeName();
        num.text = Language("propAttr_num", StorageManagerment.Instance.getPropNum(prop.sid));
    }

    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        base.buttonEventBase(gameObj);
        if (gameObj.name == "close")
        {
            finishWindow();
        }
    }
}
