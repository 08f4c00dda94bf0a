/*
 * Shows one formation soul's icon, level, fixed attributes, fetter tabs and additional-attribute
 * rows, and lets its owner toggle the soul's lock. initWindow sets the soul, and optionally a
 * parent window, before begin calls updateView(false), which selects the first fetter tab.
 * updateView draws the header, lock button and fixed attributes, then calls updateFetters and
 * updateAdditional, which both read the same soul. A lock toggle calls the server port, updates
 * the stored soul and redraws with updateView(true) so the selected tab stays. It then refreshes a
 * store or choose window held in waitDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
//  武魂展示界面
public class FormationSoulShowWindow : WindowBase
{
    public TapContentBase mTapFetters;

    public UILabel mLabHp;
    public UILabel mLabAttack;
    public UILabel mLabDefence;
    public UILabel mLabMagic;
    public UILabel mLabAgile;
    public UILabel mLabName;
    public UILabel mLabLevel;

    public UISprite mSprLock;
    public UISprite mSprBg;

    public UITexture mTextureIcon;

    public ButtonBase mBtnLock;

    //附加属性
    public Transform mTransAddtional;
    public GameObject mPrefabAddtionalItem;
    /// <summary>
    /// Rows built by updateAdditional. Each redraw destroys and clears them first, so rows never
    /// pile up across redraws.
    /// </summary>
    private List<GameObject> mAddtionalAttrList = new List<GameObject>();

    /// <summary>
    /// Set by initWindow. For the player's own soul, updateView swaps it for the stored copy with
    /// the same uid.
    /// </summary>
    private FormationSoul mFormationSoul;

    public WindowBase mFarWin = null;

    // 羁绊效果
    public List<UILabel> mLabConditions = new List<UILabel>();
    /// <summary>
    /// Paired with mLabConditions by index, because updateFetters reads both lists with the same i.
    /// This list must be at least as long as mLabConditions.
    /// </summary>
    public List<UILabel> mLabEffects = new List<UILabel>(); 

    /// <summary>
    /// 未激活
    /// <summary>
    public void initWindow(FormationSoul _formationSoul)
    {
        mFormationSoul = _formationSoul;
    }

    /// <summary>
    /// 已激活
    /// <summary>
    public void initWindow(FormationSoul _formationSoul, WindowBase _farWin)
    {
        mFormationSoul = _formationSoul;
        mFarWin = _farWin;
    }

    protected override void begin()
    {
        base.begin();
        updateView(false);
        MaskWindow.UnlockUI();
    }

    public override void OnNetResume()
    {
        base.OnNetResume();
    }

    #region Enable / Disable / Destroy
    protected override void DoEnable()
    {
        base.DoEnable();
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
        //武魂锁住
        else if (gameObj.name.Equals("button_Lock"))
        {
            FormationSoulFPort port = FPortManager.Instance.getFPort<FormationSoulFPort>();
            // A locked soul is sent with the Lock value and, on success, is locally cleared with
            // unState. An unlocked soul is sent Unlock and is locally locked with setLockState.
            if (mFormationSoul.checkState((int)FormationSoul.StateEnum.Lock))
            {
                port.AccessLockSoul(mFormationSoul.uid, (int)FormationSoul.StateEnum.Lock, () =>
                {
                    UiManager.Instance.openDialogWindow<MessageLineWindow>((win) =>
                    {
                        win.Initialize(Language("formationSoul_95"), null);
                    });
                    StorageManagerment.Instance.getFormationSoulByUid(mFormationSoul.uid).unState((int)FormationSoul.StateEnum.Lock);
                    // Re-reads the soul from storage so the redraw uses the updated object.
                    // updateView(true) keeps the current fetter tab.
                    mFormationSoul = StorageManagerment.Instance.getFormationSoulByUid(mFormationSoul.uid);
                    updateView(true);

                    //更新其他窗口的显示
                    if (waitDestroy is FormationSoulStoreWindow)
                    {
                        ((FormationSoulStoreWindow)waitDestroy).updateView();
                    }

                    if (waitDestroy is FormationSoulChooseWindow)
                    {
                        ((FormationSoulChooseWindow)waitDestroy).updateView();
                    }
                });

            }
            else
            {
                port.AccessLockSoul(mFormationSoul.uid, (int)FormationSoul.StateEnum.Unlock, () =>
                {
                    UiManager.Instance.openDialogWindow<MessageLineWindow>((win) =>
                    {
                        win.Initialize(Language("formationSoul_94"), null);
                    });
                    StorageManagerment.Instance.getFormationSoulByUid(mFormationSoul.uid).setLockState();
                    mFormationSoul = StorageManagerment.Instance.getFormationSoulByUid(mFormationSoul.uid);
                    updateView(true);

                    // If the window in waitDestroy is a store or choose window, it redraws too, so
                    // its lock display matches.
                    if (waitDestroy is FormationSoulStoreWindow)
                    {
                        ((FormationSoulStoreWindow)waitDestroy).updateView();
                    }

                    if (waitDestroy is FormationSoulChooseWindow)
                    {
                        ((FormationSoulChooseWindow)waitDestroy).updateView();
                    }
                });

            }
        }
    }

    public override void tapButtonEventBase(GameObject gameObj, bool enable)
    {
        // Tab presses only release the UI mask here and trigger no redraw.
        MaskWindow.UnlockUI();
    }
    #endregion 事件

    public void updateView(bool tapFlag = false)
    {

        ResourcesManager.Instance.LoadAssetBundleTexture("texture/icon/icon_" + mFormationSoul.formationSoulSample.iconId, mTextureIcon);
        mLabLevel.text = "Lv." + mFormationSoul.level;
        mLabName.text = mFormationSoul.formationSoulSample.name;

        // Each attribute is shown with a leading plus sign. For example, hp 120 shows "+120".
        CardBaseAttribute attr = mFormationSoul.getFixedAttribute(false);
        mLabHp.text = "+" + attr.hp;
        mLabAttack.text = "+" + attr.attack;
        mLabDefence.text = "+" + attr.defecse;
        mLabMagic.text = "+" + attr.magic;
        mLabAgile.text = "+" + attr.agile;
        mSprBg.spriteName = QualityManagerment.qualityIDToSkillBgName(mFormationSoul.getQualityId());

        // For the player's own soul, the lock button is shown and its sprites follow the stored
        // lock state. Other souls hide the button.
        if (mFormationSoul.isMyFormationSoul())
        {
            mBtnLock.gameObject.SetActive(true);
            mFormationSoul = StorageManagerment.Instance.getFormationSoulByUid(mFormationSoul.uid);

            if (mFormationSoul.checkState((int)FormationSoul.StateEnum.Lock))
            {
                mBtnLock.setNormalSprite("starSoul_locked");
                mBtnLock.setPressedSprite("starSoul_locked");
                mBtnLock.setHoverSprite("starSoul_locked");
            }
            else
            {
                mBtnLock.setNormalSprite("starSoul_unlock");
                mBtnLock.setPressedSprite("starSoul_unlock");
                mBtnLock.setHoverSprite("starSoul_unlock");
            }
        }
        else
        {
            mBtnLock.gameObject.SetActive(false);
        }

        mTapFetters.gameObject.SetActive(true);

        // The first draw passes 0 to switch to the first tab. A redraw passes -1, which leaves the
        // selected tab as it is.
        if (!tapFlag)
        {
            updateFetters(0);
        }
        else
        {
            updateFetters(-1);
        }

        updateAdditional();
    }

    public void updateFetters(int index = -1)
    {
        // A missing card fetter or an empty fetter list hides the whole tab bar and skips the
        // fetter labels.
        if (mFormationSoul.cardFetter == null ||
            mFormationSoul.cardFetter.fetters.Length == 0)
        {
            mTapFetters.gameObject.SetActive(false);
            return;
        }

        // Visible tabs equal fettersCount, or the full fetter list length for a structure soul.
        // For example, fettersCount 2 with three tap buttons shows only the first two.
        int counts = mFormationSoul.fettersCount;

        if (mFormationSoul.isStructureSoul())
        {
            counts = mFormationSoul.cardFetter.fetters.Length;
        }

        for (int i = 0; i < mTapFetters.tapButtonList.Length; i++)
        {
            mTapFetters.tapButtonList[i].gameObject.SetActive(i < counts);
        }
        // Repositioning after toggling lets the grid close the gaps left by hidden tabs.
        mTapFetters.GetComponent<UIGrid>().Reposition();

        if (index >= 0)
        {
            // Index 0 relies on tapButtonList having at least one button.
            mTapFetters.changeTapPage(mTapFetters.tapButtonList[index]);
        }

        bool colorFlag = false;
        // Own souls get colors based on whether each fetter's conditions are met. Other souls get
        // one fixed color.
        if (mFormationSoul.isMyFormationSoul())
        {
            colorFlag = true;
        }

        // Fetters beyond the label lists are not drawn, only logged. The log shows the fetter
        // sample when i is inside the fetter list, otherwise the sid and the lengths.
        for (int i = 0; i < counts; i++)
        {
            if (i < mLabConditions.Count)
            {
                updateFetters(mLabConditions[i], mLabEffects[i], i, colorFlag);
            }
            else
            {
                if (mFormationSoul.cardFetter.fetters.Length <= i)
                {
                    Debug.LogError("配置超长：" + mFormationSoul.sid + ",i=" + i + ",fetters=" + mFormationSoul.cardFetter.fetters.Length);
                }
                else
                {
                    FormationSoulFettersSample sample = FormationSoulFettersConfigManager.Instance.getSampleBySid<FormationSoulFettersSample>(mFormationSoul.cardFetter.fetters[i]);
                    Debug.LogError("配置超长：" + sample.sid + ", " + sample.desc + ",i=" + i);
                }
            }
        }
    }

    public void updateFetters(UILabel _label1, UILabel _label2, int index,bool colorFlag)
    {
        // Looks up the fetter at this index by sid. _label1 gets its description. _label2 gets
        // each effect's type name followed by "+" and its value string, with nothing between
        // effects.
        FormationSoulFettersSample sample = FormationSoulFettersConfigManager.Instance.getSampleBySid<FormationSoulFettersSample>(mFormationSoul.cardFetter.fetters[index]);
        _label1.text = sample.desc;

        string str = string.Empty;
        AttrEffect[] attrs = sample.toAttrEffect();
        for (int j = 0; j < attrs.Length; j++)
        {
            str += AttrChangeType.getTypeName(attrs[j].type);
            str += "+" + attrs[j].valueToStirng();

        }
        _label2.text = str;

        // Collects the formationSoulSid of every positionList entry. checkConditions tests the
        // fetter against these: green when met, grey when not.
        List<int> _myFormationSoulSids = new List<int>();

        for (int j = 0; j < FormationSoulManagerment.Instance.positionList.Count; j++)
        {
            _myFormationSoulSids.Add(FormationSoulManagerment.Instance.positionList[j].formationSoulSid);
        }

        if (colorFlag)
        {
            if (sample.checkConditions(_myFormationSoulSids))
            {
                _label2.color = new Color(0.14f, 0.75f, 0.00f);
            }
            else
            {
                _label2.color = new Color(0.39f, 0.39f, 0.39f);
            }
        }
        else
        {
            // For a soul that is not the player's, one dark color is used regardless of
            // conditions.
            _label2.color = new Color(0.21f, 0.19f, 0.18f);
        }
    }

    public void updateAdditional()
    {
        // DestroyImmediate removes the old rows at once, so the UITable reposition at the end lays
        // out only the new rows.
        for (int i = 0; i < mAddtionalAttrList.Count; i++)
        {
            GameObject.DestroyImmediate(mAddtionalAttrList[i]);
        }
        mAddtionalAttrList.Clear();

        // A normal soul gets one row per additional attribute. A structure soul gets a config
        // count keyed by its fetter list length, and each of those rows shows the fixed
        // formationSoul_110 text.
        int counts = mFormationSoul._additionalAttrList.Count;

        if (mFormationSoul.isStructureSoul())
        {
            counts = FormationSoulConfigManager.Instance.getPicAdditionCountByFettersCount(mFormationSoul.cardFetter.fetters.Length);
        }

        for (int i = 0; i < counts; ++i)
        {
            GameObject row = NGUITools.AddChild(mTransAddtional.gameObject, mPrefabAddtionalItem);
            string str = string.Empty;
			
            // Attribute rows start with a location prefix for "front", "middle" or "behind" (other
            // values get none), then the type name and "+value". Skill rows use the skill's
            // description instead. Any other type leaves the text empty.
            if(!mFormationSoul.isStructureSoul())
			{
				if(mFormationSoul._additionalAttrList[i].attrType == FormationSoulAdditionalAttr.AttrType.attr)
				{
					switch(mFormationSoul._additionalAttrList[i].effectLocation)
					{
					case "front":
						str += Language("formationSoul_103");
						break;
					case "middle":
						str += Language("formationSoul_104");
						break;
					case "behind":
						str += Language("formationSoul_105");
						break;
					}
					
					str += AttrChangeType.getTypeName(mFormationSoul._additionalAttrList[i].attrEffect.type);
					str += "+" + mFormationSoul._additionalAttrList[i].attrEffect.valueToStirng();
				}
				else if (mFormationSoul._additionalAttrList[i].attrType == FormationSoulAdditionalAttr.AttrType.skill)
				{
					str = mFormationSoul._additionalAttrList[i].skill.getDescribe();
				}
			}
			else
			{
				str += Language("formationSoul_110");
			}            
            // Own souls show rows through showActive, others through showNormal. Both receive the
            // 1-based row number i + 1.
            if (mFormationSoul.isMyFormationSoul())
            {
                row.GetComponent<FormationSoulDetailAddtionalItem>().showActive(i + 1, str);
            }
            else
            {
                row.GetComponent<FormationSoulDetailAddtionalItem>().showNormal(i + 1, str);
            }
            mAddtionalAttrList.Add(row);
        }

        mTransAddtional.gameObject.GetComponent<UITable>().Reposition();
    }
}
