/// <summary>
/// An equip slot: the equip's icon in its quality frame (a child of the icon), or nothing.
/// </summary>
public class PetEquipItem : MonoBase
{
    public UITexture icon;
    public UISprite backGround;

    public void updateEquip(Equip equip)
    {
        icon.gameObject.SetActive(equip != null);
        if (equip != null)
        {
            ResourcesManager.Instance.LoadAssetBundleTexture(equip.getIconPath(), icon);
            backGround.spriteName = QualityManagerment.qualityIDToIconSpriteName(equip.getQualityId());
        }
    }
}
