/*
 * Shows a read-only view of a pet sent by the server. init stores the message, its pet and a close
 * callback, and when the window begins, updatePet fills the labels, experience bar, stars, 3D
 * model, equipment, artifact and both skill rows. Pet-level values come from the Pet object, while
 * combat, attribute totals, equipment and artifact come from the message. init has to run before
 * begin, because begin reads the stored pet; with no pet, only the UI mask is released.
 */
using UnityEngine;

public class PetShowWindow : WindowBase
{
    public GameObject renderViewPerfab;

    public RotateAroundWithDrag dragItem;

    public UITexture showBg;
    
    public UITexture cardimage;
    public UITexture partImage;

    public CardStarsItem stars;

    public UISprite jobSprite;

    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel combatLabel;
    public UILabel quaLabel;
    public UILabel hpLabel;
    public UILabel attLabel;
    public UILabel defLabel;
    public UILabel magLabel;
    public UILabel agiLabel;
    public UILabel expLabel;
    public PetEquipItem[] equipItem;
    
    public ExpbarCtrl expBar;
    
    public PetShowSkillItem[] talentSkills;
    
    public PetShowSkillItem[] heavenSkills;

    
    private RenderView renderView;

    private ServerPetMsg msgPet;

    private Pet curPet;

    private CallBack closeCallback;

    public ArtifactIconShowItem artifactIconShowItem;
    
    /// <summary>
    /// Called before the window begins. curPet is null whenever the message is null, so the steps
    /// that read msgPet run only when curPet is set.
    /// </summary>
    public void init(ServerPetMsg showPetMsg, CallBack callback)
    {
        closeCallback = callback;
        msgPet = showPetMsg;
        curPet = msgPet == null ? null : msgPet.showPet;
    }

    protected override void DoEnable()
    {
        base.DoEnable();
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/backGround/petAttrBg", showBg);
        UiManager.Instance.backGroundWindow.switchBackGround("ChouJiang_BeiJing");
    }
    
    protected override void begin()
    {
        base.begin();
        updatePet();
    }

    public void updateArtifact()
    {
        artifactIconShowItem.setFatherWindow(this);
        artifactIconShowItem.showRankPetUI(msgPet.showArtifact);
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        base.buttonEventBase(gameObj);
        if (gameObj.name == "close")
        {
            finishWindow();
            // The callback is cleared after use, so a second close press cannot run it again.
            if (closeCallback != null)
            {
                closeCallback();
                closeCallback = null;
            }
        }
    }
    
    public void updatePet()
    {
        if (curPet != null)
        {
            showUI();
            updateEquip();
            showTalentSkills();
            showHeavenSkills();
        }

        // Runs even with no pet, so the UI mask is released in both cases.
        MaskWindow.UnlockUI();
    }

    private void showUI()
    {
        int quaId = curPet.getQualityId();
        int job = curPet.getJob();
        // Only job 1 gets a suffix: job 1 gives "job_1_2", while job 3 gives "job_3".
        jobSprite.spriteName = "job_" + job + (job == 1?"_2":string.Empty);
        nameLabel.text = QualityManagerment.getQualityColor(quaId) + curPet.getName();
        levelLabel.text = "Lv."+curPet.getLevel()+"/"+curPet.getMaxLevel();
        // The level row's parent object is shown only when the pet reports itself active.
        levelLabel.transform.parent.gameObject.SetActive(curPet.isActice());
        combatLabel.text = msgPet.showCombat.ToString();
        
        CardBaseAttribute attr = msgPet.allAttr;
        hpLabel.text = attr.getWholeHp().ToString();
        attLabel.text = attr.getWholeAtt().ToString();
        defLabel.text = attr.getWholeDEF().ToString();
        magLabel.text = attr.getWholeMAG().ToString();
        agiLabel.text = attr.getWholeAGI().ToString();
        quaLabel.text = QualityManagerment.getQualityName(curPet.getQualityId());
        
        expLabel.text = curPet.getShowExpMinByLevel()+"/"+curPet.getShowExpMaxByLevel();
        expBar.updateValue(curPet.getShowExpMinByLevel(), curPet.getShowExpMaxByLevel());
        
        // The render view is created once and reused, then given the drag target and card texture
        // to show the pet model.
        initRenderView();
        cardimage.gameObject.SetActive(true);
        renderView.initPet(dragItem,curPet, cardimage);
        
        stars.showPetStars(curPet.getShowStar());
    }

    private void updateEquip()
    {
        updateArtifact();
        // Every slot is cleared first, so a slot with no matching equipment shows empty rather
        // than a previous item.
        for (int i = 0; i < equipItem.Length; i++)
        {
            equipItem[i].updateEquip(null);
        }
        if (msgPet.showEquips != null && msgPet.showEquips.Count > 0)
        {
            Equip oneEq = null;
            for (int i = 0; i < msgPet.showEquips.Count; i++)
            {
                oneEq = msgPet.showEquips[i];
                // Part ids 1 to 5 map to slots 0 to 4 and other ids are skipped. When two entries
                // share a part, the later one is passed last.
                if (oneEq !=null && oneEq.getPartId() == 1)
                    equipItem[0].updateEquip(oneEq);
                if (oneEq != null && oneEq.getPartId() == 2)
                    equipItem[1].updateEquip(oneEq);
                if (oneEq != null && oneEq.getPartId() == 3)
                    equipItem[2].updateEquip(oneEq);
                if (oneEq != null && oneEq.getPartId() == 4)
                    equipItem[3].updateEquip(oneEq);
                if (oneEq != null && oneEq.getPartId() == 5)
                    equipItem[4].updateEquip(oneEq);
            }
        }
    }

    private void showTalentSkills()
    {
        Skill[] skills = curPet.getTalentSkills();
        for (int i = 0; i < talentSkills.Length; i++)
        {
            // A slot is open when its index is below the quality id, so quality 3 opens slots 0, 1
            // and 2.
            talentSkills[i].setOpen(i < curPet.getQualityId());
            // Slots past the end of the skill array, or all slots when it is null, get a null
            // skill.
            if (skills != null && i < skills.Length)
            {
                talentSkills[i].init(skills[i],true);
            }
            else
            {
                talentSkills[i].init(null,true);
            }
        }
    }

    private void showHeavenSkills()
    {
        Skill[] skills = curPet.getHeavenSkills();
        for (int i = 0; i < heavenSkills.Length; i++)
        {
            // This fills the row the same way as the talent row, but passes false as the second
            // argument and sets no open state.
            if (skills != null && i < skills.Length)
            {
                heavenSkills[i].init(skills[i],false);
            }
            else
            {
                heavenSkills[i].init(null, false);
            }
        }
    }
    
    private void initRenderView()
    {
        if (renderView == null)
        {
            // The view is instantiated as a child of this window only on the first call; later
            // calls keep the same view.
            renderView = NGUITools.AddChild(gameObject, renderViewPerfab).GetComponent<RenderView>();
            renderView.transform.localPosition = new Vector3(-10500,10500,0);
            renderView.transform.localScale = Vector3.one;
        }
    }

    public Pet getCurPet()
    {
        return curPet;
    }
}
