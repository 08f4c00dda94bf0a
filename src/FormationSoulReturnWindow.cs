/*
 * Lets the player choose one formation soul and return it for a currency cost checked against
 * getRMB(). On success, the stored soul's level and evolution level are reset to 0 and the window
 * closes. initWindow sets the soul and its origin before begin draws the view through updateView.
 * updateView drops any soul that can no longer be returned, then shows either the add button or
 * the soul with its refund slots and cost. The sure button passes through a lock warning and a
 * cost confirm before calling the port. The add button opens a chooser whose addCallback sends the
 * chosen soul back through updateView.
 */
using UnityEngine;
using System.Collections;

public class FormationSoulReturnWindow : WindowBase
{
    public enum ComeFrom
    {
        None = 0,
        Normal,     // 进阶
        Detail,     // 详情
    }

    /// <summary>
    /// mFrom only changes how btnUnload behaves. Detail keeps the soul in place, while Normal
    /// clears it.
    /// </summary>
    public ComeFrom mFrom;
    /// <summary>
    /// A null value means no soul is chosen. updateView shows the empty state with the add button
    /// in that case.
    /// </summary>
    private FormationSoul mFormationSoul;

    public UILabel mLabLevel;
    public UILabel mLabName;

    public UILabel mLabNameMaterial;
    public UILabel[] mLabGet;
    public UILabel mLabLog;
    public UILabel costLabel;

    public UISprite mSprSoulBg;

    public UITexture mTextureSoulIcon;
    public UITexture bg;

    public UISprite mSprMaterialBg;
    public UITexture mTextureMaterial;
    public UITexture[] mTextureGet;

    public GameObject mObjSoulContent;
    public GameObject mObjSoulMain;
    public GameObject mObjBtnAdd;
    public GameObject mObjGetContent;

    public ButtonBase mBtnSure;

    public void initWindow(FormationSoul _formationSoul, ComeFrom _from)
    {
        mFormationSoul = _formationSoul;
        mFrom = _from;
    }

    protected override void begin()
    {
        base.begin();
        updateView();
        MaskWindow.UnlockUI();
    }

    /// <summary>
    /// Re-reads the soul from storage by uid, so the view reflects its current level and state
    /// after a reconnect. A null result falls into updateView's empty state.
    /// </summary>
    public override void OnNetResume()
    {
        base.OnNetResume();

        if (mFormationSoul != null)
        {
            mFormationSoul = StorageManagerment.Instance.getFormationSoulByUid(mFormationSoul.uid);
        }
        updateView();
    }

    #region Enable / Disable / Destroy
    protected override void DoEnable()
    {
        base.DoEnable();

        ResourcesManager.Instance.LoadAssetBundleTexture("texture/normal/intensifyBg", bg);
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
        if (gameObj.name.Equals("close"))
        {
            finishWindow();
        }
        else if (gameObj.name.Equals("btnSure"))
        {
            // btnSure is active only when updateView has a soul, and the checks below rely on
            // that.
            if (!mFormationSoul.isCanReturn())
            {
                MessageWindow.ShowAlert(Language("formationSoul_135"));
                return;
            }

            // A locked soul gets an extra confirm before the cost confirm in onClickSure.
            // Cancelling either dialog stops the return.
            if (mFormationSoul.checkState((int)FormationSoul.StateEnum.Lock))
            {
                MessageWindow.ShowConfirm(Language("formationSoul_151"), (msg) =>
                {
                    if (msg.msgEvent == MessageHandle.MessageEvent.Click_Ok)
                    {
                        onClickSure();
                    }
                });
            }
            else
            {
                onClickSure();
            }
        }
        else if (gameObj.name.Equals("btnAdd"))
        {
            // The chooser receives the storage list of returnable souls. If that list is null or
            // empty, an alert is shown and the chooser is not opened.
            System.Collections.ArrayList souls = StorageManagerment.Instance.getCanReturnFormationSouls();
            if (souls == null || souls.Count == 0)
            {
                MessageWindow.ShowAlert(Language("formationSoul_47"));
            }
            else
            {
                UiManager.Instance.openDialogWindow<FormationSoulChooseWindow>((win) =>
                {
                    win.initWindow(addCallback, souls, FormationSoulChooseWindow.WindowTag.Add);
                });
            }
        }
        else if (gameObj.name.Equals("btnUnload"))
        {
            // From Detail, this only releases the UI mask and keeps the soul. From Normal, it
            // clears the chosen soul and redraws the empty state. With no soul chosen, neither
            // branch runs.
            if (mFormationSoul != null)
            {
                if (mFrom == ComeFrom.Detail)
                {
                    MaskWindow.UnlockUI();
                }
                else if (mFrom == ComeFrom.Normal)
                {
                    mFormationSoul = null;
                    updateView();
                    MaskWindow.UnlockUI();
                }
            }
        }
        else if (gameObj.name.StartsWith("getPre"))
        {
            // Slot buttons are named with an index after an underscore. For example, "getPre_2"
            // gives index 2. Only a prop prize at that index opens the prop detail window. Other
            // prize types and indexes past the list just release the mask.
            PrizeSample[] prizes = mFormationSoul.formationSoulSample.getReturnCost(mFormationSoul.level, mFormationSoul.evoLevel);
            string[] parts = gameObj.name.Split('_');
            int index = StringKit.toInt(parts[1]);
            if (prizes.Length > index && prizes[index].type == (int)Goods.TYPE.PROP)
            {
                Prop prop = PropManagerment.Instance.createProp(prizes[index].pSid);
                UiManager.Instance.openDialogWindow<PropAttrWindow>((win) =>
                {
                    win.Initialize(prop);
                });
            }
            else
            {
                MaskWindow.UnlockUI();
            }
        }
    }

    /// <summary>
    /// The confirm shows the configured return cost. After OK, the player's getRMB() is compared
    /// with that same config cost, and too little opens the recharge prompt instead of calling the
    /// port.
    /// </summary>
    private void onClickSure()
    {
        MessageWindow.ShowConfirm(Language("formationSoul_152", FormationSoulConfigManager.Instance.getReturnCost()), (msg) =>
        {
            if (msg.msgEvent == MessageHandle.MessageEvent.Click_Ok)
            {
                if (UserManager.Instance.self.getRMB() >= FormationSoulConfigManager.Instance.getReturnCost())
                {
                    FormationSoulFPort port = FPortManager.Instance.getFPort<FormationSoulFPort>();
                    // On server success, the stored soul is fetched again by uid and its level and
                    // evoLevel are set to 0 locally. An alert follows and the window closes.
                    port.AccessBack(mFormationSoul.uid, () =>
                    {
                        FormationSoul stored = StorageManagerment.Instance.getFormationSoulByUid(mFormationSoul.uid);

                        stored.level = 0;
                        stored.evoLevel = 0;

                        MessageWindow.ShowAlert(Language("formationSoul_89"));
                        finishWindow();
                    });
                }
                else
                {
                    MessageWindow.ShowRecharge(LanguageConfigManager.Instance.getLanguage("s0158"));
                }
            }
        });
    }
    #endregion 事件

    /// <summary>
    /// 刷新UI
    /// <summary>
    public void updateView()
    {
        if (!isAwakeformHide)
        {
            mObjSoulContent.SetActive(true);
        }

        // A soul that fails isCanReturn is dropped here. This covers souls set by initWindow, by
        // the chooser callback and by OnNetResume.
        if (mFormationSoul != null)
        {
            if (!mFormationSoul.isCanReturn())
            {
                mFormationSoul = null;
            }
        }

        // Empty state: only the add button and the log label are shown. The sure button and the
        // refund list stay hidden.
        if (mFormationSoul == null)
        {
            mObjSoulMain.SetActive(false);
            mObjBtnAdd.SetActive(true);
            mBtnSure.gameObject.SetActive(false);
            mLabLog.gameObject.SetActive(true);
            mObjGetContent.SetActive(false);
        }
        else
        {
            mObjSoulMain.SetActive(true);
            mObjBtnAdd.SetActive(false);
            mBtnSure.gameObject.SetActive(true);
            mLabLog.gameObject.SetActive(false);
            mObjGetContent.SetActive(true);

            // The refund list depends on the current level and evolution level. Slots past the end
            // of the list are emptied. A prize type other than coin, gem or prop gets only its
            // count label.
            for (int i = 0; i < mTextureGet.Length; i++)
            {

                PrizeSample[] prizes = mFormationSoul.formationSoulSample.getReturnCost(mFormationSoul.level, mFormationSoul.evoLevel);
                if (prizes.Length > i)
                {
                    if (prizes[i].type == (int)Goods.TYPE.COIN)
                    {
                        ResourcesManager.Instance.LoadAssetBundleTexture("texture/icon/icon_35", mTextureGet[i]);
                    }
                    else if (prizes[i].type == (int)Goods.TYPE.GEM)
                    {
                        ResourcesManager.Instance.LoadAssetBundleTexture("texture/icon/icon_18", mTextureGet[i]);
                    }
                    else if (prizes[i].type == (int)Goods.TYPE.PROP)
                    {
                        Prop prop = PropManagerment.Instance.createProp(prizes[i].pSid);
                        ResourcesManager.Instance.LoadAssetBundleTexture("texture/icon/icon_" + prop.getIconId(), mTextureGet[i]);
                    }
                    // Each listed prize gets a count label. For example, num 500 shows "x500".
                    mLabGet[i].text = "x" + prizes[i].num;
                }
                else
                {
                    // Slots past the prize list are cleared, so a slot filled for an earlier soul
                    // does not keep its old icon and count.
                    mTextureGet[i].mainTexture = null;
                    mLabGet[i].text = "";
                }
            }


            mSprSoulBg.spriteName = QualityManagerment.qualityIDToIconSpriteName(mFormationSoul.getQualityId());
            ResourcesManager.Instance.LoadAssetBundleTexture("texture/icon/icon_" + mFormationSoul.formationSoulSample.iconId, mTextureSoulIcon);
            mLabLevel.text = "Lv." + mFormationSoul.level;
            mLabName.text = mFormationSoul.formationSoulSample.name;

            // The label shows the same config cost that onClickSure checks against getRMB().
            costLabel.text = FormationSoulConfigManager.Instance.getReturnCost().ToString();
        }
    }

    /// <summary>
    /// Passed to the chooser as its callback. The chosen soul still goes through updateView's
    /// isCanReturn check.
    /// </summary>
    public void addCallback(FormationSoul formationSoul)
    {
        mFormationSoul = formationSoul;
        updateView();
    }
}
