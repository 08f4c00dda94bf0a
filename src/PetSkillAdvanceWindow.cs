/*
 * Shows a pet skill beside the skill it advances into, along with the items and money the step
 * costs, and sends the advance request. setOldSkill is the entry point: it stores the slot index,
 * pet and old skill, finds the cost row keyed by the old skill's sid, builds the new skill at the
 * old skill's level, and refreshes the UI. The evolve button is enabled only when isCostEnough
 * passes, and the cost is checked again when the button is pressed. On server success, the pet's
 * skill at the stored index is replaced, open pet windows are refreshed and this window closes.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 宠物天赋技能GodLike进阶界面
/// </summary>
public class PetSkillAdvanceWindow : WindowBase
{
    public GameObject goodsViewPrefab;

    public UITexture oldSkillIcon;
    public UISprite oldSkillIconBack;
    public UISprite oldSkillIconBack_p;
    public UILabel oldSkillName;
    public UILabel oldSkillDes;

    public UITexture newSkillIcon;
    public UISprite newSkillIconBack;
    public UISprite newSkillIconBack_p;
    public UILabel newSkillName;
    public UILabel newSkillDes;

    public ButtonBase evoButton;

    public List<GameObject> costRoots;

    private Skill oldSkill;
    private Skill newSkill;
    private Pet curPet;
    private int index;
    private PetSkillAdvanCostSample costSample;

    public void setOldSkill(int index, Pet pet, Skill _oldSkill)
    {
        this.index = index;
        curPet = pet;
        oldSkill = _oldSkill;
        // With no cost row, newSkill is not assigned here; the cost views stay unfilled and the
        // evolve button is disabled.
        costSample = PetSkillAdvanceConfigManager.Instance.getPetSkillAdvanCostSampleBySid(oldSkill.sid);
        if (costSample != null)
        {
            newSkill = SkillManagerment.Instance.createSkillBylevel(costSample.newSkillSid,oldSkill.getLevel(),2);
        }
        UpdateUI();
    }
    
    public override void OnNetResume()
    {
        base.OnNetResume();
    }

    protected override void DoEnable()
    {
        base.DoEnable();
    }

    protected override void begin()
    {
        base.begin();
    }

    private void UpdateUI()
    {
        if (oldSkill != null)
        {
            ResourcesManager.Instance.LoadAssetBundleTexture(oldSkill.getIcon(), oldSkillIcon);
            oldSkillIconBack.spriteName = QualityManagerment.qualityIDToSkillBgName(oldSkill.getSkillQuality());
            oldSkillIconBack_p.spriteName = QualityManagerment.qualityIDToBgPatternName(oldSkill.getSkillQuality());
            oldSkillName.text = oldSkill.getName();
            oldSkillDes.text = oldSkill.getDescribe();
        }
        if (newSkill != null)
        {
            ResourcesManager.Instance.LoadAssetBundleTexture(newSkill.getIcon(), newSkillIcon);
            newSkillIconBack.spriteName = QualityManagerment.qualityIDToSkillBgName(newSkill.getSkillQuality());
            newSkillIconBack_p.spriteName = QualityManagerment.qualityIDToBgPatternName(newSkill.getSkillQuality());
            newSkillName.text = newSkill.getName();
            newSkillDes.text = newSkill.getDescribe();
        }
        if (costSample != null)
        {
            // One goods view is added per cost root, taking the cost entry at the same index, so
            // the cost row needs at least as many entries as there are roots.
            for (int i = 0; i < costRoots.Count; i++)
            {
                GameObject goodsView = NGUITools.AddChild(costRoots[i], goodsViewPrefab);
                goodsView.transform.localScale = Vector3.one * 0.5f;
                GoodsView costView = goodsView.GetComponent<GoodsView>();
                costView.showCost(costSample.psList[i], true);
                costView.fatherWindow = this;
                costView.leftLabel.transform.localScale = Vector3.one * 1.5f;
            }
        }

        if (isCostEnough())
        {
            evoButton.disableButton(false);
        }
        else
        {
            evoButton.disableButton(true);
        }
    }

    private void sendBuySkill()
    {
        PetAdvanceSkillFport petAdvanceSkillFport = FPortManager.Instance.getFPort("PetAdvanceSkillFport") as PetAdvanceSkillFport;
        petAdvanceSkillFport.advanceSkill(curPet.uid, oldSkill.sid, ()=> 
            {
                // Runs only after the server answers. index is the slot passed to setOldSkill, and
                // the attribute and skill windows are refreshed only if they are showing.
                curPet.upgradeSkill(index,newSkill);
                if (UiManager.Instance.isWindowShowByName("PetAttrWindow"))
                {
                    UiManager.Instance.getWindow<PetAttrWindow>().updateContent();
                }
                if (UiManager.Instance.isWindowShowByName("PetSkillWindow"))
                {
                    UiManager.Instance.getWindow<PetSkillWindow>().updateHeavenSkills();
                }
                finishWindow();
            });
    }

    /// <summary>
    /// 打造需要的道具是否准备好
    /// </summary>
    /// <returns></returns>
    private bool isCostEnough()
    {
        // Entries 0 and 1 are compared with stored prop counts, and entry 2's num is compared with
        // the player's money. For example, if entry 2 has num 500 and the player has 400 money,
        // the result is false. A missing cost row also gives false.
        if (costSample != null)
        {
            if (StorageManagerment.Instance.getPropNum(costSample.psList[0].pSid) >= costSample.psList[0].num)
            {
                if (StorageManagerment.Instance.getPropNum(costSample.psList[1].pSid) >= costSample.psList[1].num)
                {
                    if (UserManager.Instance.self.getMoney() >= costSample.psList[2].num)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return false;
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        base.buttonEventBase(gameObj);
        if (gameObj.name == "close")
        {
            MaskWindow.LockUI();
            finishWindow();
        }
        else if (gameObj.name == "buttonEvo")
        {
            // The UI is locked before the check. If the check fails, it is unlocked here;
            // otherwise it stays locked while the request is sent.
            MaskWindow.LockUI();
            if (isCostEnough() && oldSkill != null)
            {
                sendBuySkill();
            }
            else
            {
                MaskWindow.UnlockUI();
            }
        }
    }
}
