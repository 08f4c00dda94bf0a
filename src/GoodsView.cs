/// <summary>
/// An item's icon: its picture, quality frame and count.
/// </summary>
public class GoodsView : MonoBase
{
    public WindowBase fatherWindow;
    public UITexture icon;
    public UISprite backGround;
    public UILabel lblCount;
    public UILabel leftLabel;
    /// <summary>
    /// How the icon is used; set by the callers before init.
    /// </summary>
    public int iconTypes;
    /// <summary>
    /// When set, a click runs this instead of the default.
    /// </summary>
    public CallBack onClickCallback;

    public void init(PrizeSample prize)
    {
        ResourcesManager.Instance.LoadAssetBundleTexture(prize.getIconPath(), icon);
        backGround.spriteName = QualityManagerment.qualityIDToIconSpriteName(prize.getQuality());
        lblCount.text = "x" + prize.num;
    }

    /// <summary>
    /// A cost: leftLabel shows what the player holds of it over the need ("held/needed"), or only the need.
    /// </summary>
    public void showCost(PrizeSample prize, bool showHeld)
    {
        init(prize);
        lblCount.gameObject.SetActive(false);
        int held = prize.type == 1 ? UserManager.Instance.self.getMoney() : StorageManagerment.Instance.getPropNum(prize.pSid);
        leftLabel.text = showHeld ? held + "/" + prize.num : prize.num.ToString();
    }
}
