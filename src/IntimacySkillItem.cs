using UnityEngine;

/// <summary>
/// One skill tier of an affinity: reached at level tier * 10, with its chance from the sample.
/// </summary>
public class IntimacySkillItem : MonoBase
{
    public UILabel label;
    public GameObject reached;

    public void initItem(CardIntimacy ci, int tier)
    {
        float chance = CardIntimacyConfigManager.Instance.getSample(ci.sid).addSkillPres[tier - 1];
        label.text = Language("cardIntimacySkill", tier, tier * 10, chance);
        reached.SetActive(ci.Level >= tier * 10);
    }
}
