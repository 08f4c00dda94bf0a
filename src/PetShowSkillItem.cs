using UnityEngine;

/// <summary>
/// A pet's skill: icon in its quality frame and name (a talent skill's with its level), or nothing;
/// a closed slot shows its lock.
/// </summary>
public class PetShowSkillItem : MonoBase
{
    public UITexture icon;
    public UISprite backGround;
    public UILabel skillName;
    public GameObject lockObj;

    public void setOpen(bool open)
    {
        lockObj.SetActive(!open);
    }

    public void init(Skill skill, bool isTalent)
    {
        icon.gameObject.SetActive(skill != null);
        skillName.text = skill == null ? "" : skill.getName() + (isTalent ? " Lv." + skill.getLevel() : "");
        if (skill != null)
        {
            ResourcesManager.Instance.LoadAssetBundleTexture(skill.getIcon(), icon);
            backGround.spriteName = QualityManagerment.qualityIDToSkillBgName(skill.getSkillQuality());
        }
    }
}
