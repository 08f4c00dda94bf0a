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
        this.prize = prize;
        // A ticket (type -1) is no prop: the caller draws its frame and icon, from its notice.
        if (prize.type != -1)
        {
            ResourcesManager.Instance.LoadAssetBundleTexture(prize.getIconPath(), icon);
            backGround.spriteName = QualityManagerment.qualityIDToIconSpriteName(prize.getQuality());
        }
        lblCount.text = "x" + prize.num;
    }

    /// <summary>
    /// A cost: leftLabel shows what the player holds of it over the need ("held/needed"), or only the need.
    /// </summary>
    public void showCost(PrizeSample prize, bool showHeld)
    {
        init(prize);
        lblCount.gameObject.SetActive(false);
        int held = prize.type == (int)Goods.TYPE.COIN ? UserManager.Instance.self.getMoney() : StorageManagerment.Instance.getPropNum(prize.pSid);
        leftLabel.text = showHeld ? held + "/" + prize.num : prize.num.ToString();
    }

    private PrizeSample prize;

    /// <summary>
    /// A click runs onClickCallback when set; else it names the prize drawn, unless iconTypes is -2
    /// (a plain picture).
    /// </summary>
    void OnClick()
    {
        if (onClickCallback != null)
        {
            onClickCallback();
        }
        else if (iconTypes != -2 && prize != null)
        {
            MessageWindow.ShowAlert(prize.getPrizeName() + " x" + prize.num);
        }
    }

    /// <summary>
    /// The equip's gems, hidden by the callers that show the bare equip.
    /// </summary>
    public UnityEngine.GameObject gemShow;

    /// <summary>
    /// An equip: its picture in its quality frame, without a count.
    /// </summary>
    public void init(Equip equip)
    {
        ResourcesManager.Instance.LoadAssetBundleTexture(equip.getIconPath(), icon);
        backGround.spriteName = QualityManagerment.qualityIDToIconSpriteName(equip.getQualityId());
        lblCount.gameObject.SetActive(false);
    }

    /// <summary>
    /// Takes away the box that clicks hit, so the icon takes none.
    /// </summary>
    public void closeBoxCollider()
    {
        Destroy(GetComponent<UnityEngine.BoxCollider>());
    }

    // Where a prize's quality effect shows; the owner of the view turns it on and off.
    public UnityEngine.GameObject qualityEffectPoint;

    // A shop's goods, as what it sells; clean empties the view before it is filled again.
    public void init(Goods goods)
    {
        init(goods.getPrize());
    }

    public void clean()
    {
        icon.mainTexture = null;
        backGround.spriteName = null;
        lblCount.text = string.Empty;
        lblCount.gameObject.SetActive(true);
    }

    // A card, in its quality frame with its job and star row, which start hidden; the
    // callers that want the bare picture hide them again.
    public UnityEngine.GameObject starsObjs;
    public UISprite jobSprite;

    public void init(Card card)
    {
        ResourcesManager.Instance.LoadAssetBundleTexture(card.getIconPath(), icon);
        backGround.spriteName = QualityManagerment.qualityIDToIconSpriteName(card.getQualityId());
        lblCount.gameObject.SetActive(false);
        jobSprite.spriteName = "job_" + card.getJob();
        jobSprite.gameObject.SetActive(true);
        starsObjs.SetActive(true);
    }
}
