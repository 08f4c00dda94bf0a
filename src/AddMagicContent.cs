/*
 * Drives the enchant panel for one equip. Init checks the equip, wires the buttons and asks
 * AddMagicFPort for its enchant data, and that callback fills the cost label, the affix rows and
 * the refresh button. The enchant button leads, through an optional confirm dialog, to
 * AddMagicEvent. Its server callback plays an icon effect, then redraws the view and flashes the
 * effect slots. The arrows step through the father window's equip list by calling Init again with
 * a new index. noAffixYet, set from server data, decides whether the confirm dialog and the
 * refresh button appear, and MaskWindow locks the UI while the effects run.
 */
using IFix.Core;
using UnityEngine;

public class AddMagicContent : MonoBase
{
	public GameObject		m_Kuang_2;
	public GameObject		m_Kuang_3;
	public GameObject		m_GoodsViewprefab;
	public GameObject		m_EffectObj;
	public GameObject 		root_Tips;

	public UILabel 			text_TipInfo;
	public UILabel			text_Cost;
	public UILabel			text_CostNum;

	public UITexture		texture_Background;
	public UITexture		texture_AffixArea;
	public UITexture		texture_CostArea;
	public UITexture		texture_CostIcon;

	public ButtonBase 		btn_Equip;
	public ButtonBase 		btn_Refresh;
	public ButtonBase 		btn_AddMagic;
	public ButtonBase		btn_Left;
	public ButtonBase		btn_Right;
	public ButtonBase       btn_FunctionTips;
	GoodsView				tipsGoodsView;
	public IntensifyEquipWindow fatherWin;

	Equip							currentEquip;
	Equip[]							equipList;
	public ViewAffix[]				m_Affix;
	public GameObject[]				effectPos;

	/// <summary>
	/// Number of affix rows last drawn, taken from the length of m_ModelAffix.
	/// </summary>
	int								affixCount;
	int								lastAffixLength;
	/// <summary>
	/// True while the current equip's m_ModelAffix is null. It skips the confirm dialog and hides
	/// the refresh button, and it is cleared by the last flash in EffectText.
	/// </summary>
	bool							noAffixYet;
	/// <summary>
	/// Fraction of the icon effect's life to wait before redrawing. A 2 s effect redraws after 1.7
	/// s.
	/// </summary>
	public float 					effectEndTime 	=	0.85f;
	/// <summary>
	/// Fraction of the flash effect's life to wait before the UI is unlocked again.
	/// </summary>
	public float					effectLock		=	0.2f;
	
	void Awake ()
	{
		btn_AddMagic.textLabel.text = Language("FuMo_0");
		btn_Refresh.textLabel.text	= Language("FuMo_1");
		text_Cost.text				= Language("FuMo_2");

		ResourcesManager.Instance.LoadAssetBundleTexture("texture/backGround/gemBg", texture_Background);
	}

	/// <summary>
	/// Destroys any leftover flash effects so they don't show when the panel is re-enabled.
	/// </summary>
	void OnDisable()
	{
		InitEffect();
	}

	[IFix.Core.IDTagAttribute(1)] 
	public void Init(Equip equip)
	{
		// 100 is the "index unknown" value: Init will search for the equip, and UpdateArrowShow
		// hides both arrows if it stays 100.
		Init(equip , 100);
	}

	[IFix.Core.IDTagAttribute(0)] 
	public void Init(Equip equip , int currentIndex)
	{
		// Rejects a null equip, one whose quality is below the configured minimum, or one whose
		// job value is 3. All of these clear the panel.
		if (equip == null || AddMagicConfigManager.Instance.GetMinQuality() > equip.getQualityId() || equip.getJob() == 3)
		{
			currentEquip = null;
			equipList = null;
			ArrowHide();
		}
		else
		{
			currentEquip				= equip;
			fatherWin.updateEquip(currentEquip);
			AddMagicManager.Instance.ChangeCurrentEquip(currentEquip);
			equipList					= fatherWin.getEquipList();


			// Resolves the real index only when it is unknown and there is more than one equip. If
			// the equip is not found, the index stays 100.
			if(currentIndex == 100 && equipList != null && equipList.Length > 1)
			{
				for(int i = 0; i < equipList.Length; i++)
				{
					if(equipList[i] == currentEquip)
					{
						currentIndex = i;
						break;
					}
				}
			}

			ArrowShow();
			UpdateArrowShow(currentIndex);
		}

		InitTipsGoodsView();
		// Handlers are assigned with "=", so each Init call replaces the previous delegate instead
		// of adding another.
		btn_Equip.onClickEvent			=new CallBack<GameObject>(EquipBtnEvent);
		btn_Refresh.onClickEvent		=new CallBack<GameObject>(RepetBtnEvent);
		btn_AddMagic.onClickEvent		=new CallBack<GameObject>(AddMagicBtnEvent);
		btn_Left.onClickEvent			=new CallBack<GameObject>(LeftOrRightBtnEvent);
		btn_Right.onClickEvent			=new CallBack<GameObject>(LeftOrRightBtnEvent);
		btn_FunctionTips.onClickEvent   =new CallBack<GameObject>(DirectionBtnEvent);

		EquipShow();

		// With an equip, the view is redrawn only once AddMagicInfoCallBack arrives. Without one,
		// it is cleared right away.
		if(currentEquip != null)
		{
			FPortManager.Instance.getFPort<AddMagicFPort>().GetAddMagic(currentEquip.uid.ToString() ,AddMagicInfoCallBack);
		}
		else
		{
			UpdateViewInfo();
		}

		MaskWindow.UnlockUI();
	}


	////////////////////////////////////////////////////////EquipChoose
	void EquipBtnEvent(GameObject obj)
	{
		// With no equip this opens the chooser; with an equip it calls Init(null), which empties
		// the panel.
		if(currentEquip == null)
		{
			UiManager.Instance.openDialogWindow<EquipChooseWindow> ((win) => {
				win.Initialize(5);
			});
		}
		else
		{
			Init(null);
		}
	}

	/////////////////////////////////////////////////////////LeftAndRight
	void LeftOrRightBtnEvent(GameObject button)
	{
		// Finds the current position by uid and steps one place. Only the right step is clamped to
		// the list's last index.
		if(button.name == "leftBtn")
		{
			int currentIndex = 0;
			for(int i = 0; i < equipList.Length; i++)
			{
				if(currentEquip.uid == equipList[i].uid)
				{
					currentIndex = i;
					break;
				}
			}
			currentIndex -- ;
			Init(equipList[currentIndex] , currentIndex);
		}
		else if(button.name == "rightBtn")
		{
			int currentIndex = 0;
			for(int i = 0; i < equipList.Length; i++)
			{
				if(currentEquip.uid == equipList[i].uid)
				{
					currentIndex = i;
					break;
				}
			}
			currentIndex ++ ;
			currentIndex = Mathf.Clamp(currentIndex , 0 , equipList.Length - 1);
			Init(equipList[currentIndex] , currentIndex);
		}

		MaskWindow.UnlockUI();
	}
	

	//////////////////////////////////////////////////////////Refresh
	void RepetBtnEvent(GameObject obj)
	{
		UiManager.Instance.openDialogWindow<AddMagicRefreshWindow> ((win) => {
			win.Init(currentEquip , this);
		});

		MaskWindow.UnlockUI();
	}


	///////////////////////////////////////////////////////AddMagic
	void AddMagicBtnEvent(GameObject obj)
	{
		// GetCanAddMagic gates the whole action; when it is false, a "FuMo_3" message line is
		// shown instead.
		if(AddMagicManager.Instance.GetCanAddMagic())
		{
			// The confirmation is skipped when the player opted out, or when the equip has no
			// affixes yet (noAffixYet).
			if(AddMagicManager.Instance.noShowNotarize || noAffixYet)
			{
				AddMagicEvent();
			}
			//不再提醒
			else
			{
				// The confirm dialog receives this component.
				UiManager.Instance.openDialogWindow<RefreshOKWindow>((win) => {
					win.Init(this);
				});
			}
		}
		else
		{
			UiManager.Instance.openDialogWindow <MessageLineWindow> ((win) => {
				win.Initialize(Language("FuMo_3"), null);
			});
		}

		MaskWindow.UnlockUI();
	}

	/////////////////////////////////////////////////////////说明窗口
	void DirectionBtnEvent(GameObject obj)
	{
		UiManager.Instance.openDialogWindow<AddMagicTipsWindow>((win) => {
			win.InitWindow();
		});
	}


	void EquipShow()
	{
		if(currentEquip != null)
		{
			// Child 1 of the button's parent is the icon added by an earlier call, so it is
			// destroyed before a new one is added. This keeps a single equip icon.
			if(btn_Equip.transform.parent.childCount >= 2)
			{
				GameObject.Destroy(btn_Equip.transform.parent.GetChild(1).gameObject);
			}
			GoodsView equipShow = NGUITools.AddChild(btn_Equip.transform.parent.gameObject ,m_GoodsViewprefab).GetComponent<GoodsView>();
			equipShow.iconTypes = -2;
			equipShow.init(currentEquip);
			equipShow.closeBoxCollider();
			equipShow.gemShow.gameObject.SetActive(false);
		}
		else
		{
			if(btn_Equip.transform.parent.childCount >= 2)
			{
				GameObject.Destroy(btn_Equip.transform.parent.GetChild(1).gameObject);
			}
		}
	}

	///////////////////////////////////////////////加魔相关
	void InitTipsGoodsView()
	{
		// Created once and reused, at 0.4 scale, to show the enchant cost item.
		if(tipsGoodsView == null)
		{
			tipsGoodsView = NGUITools.AddChild(root_Tips, m_GoodsViewprefab).GetComponent<GoodsView>();
			tipsGoodsView.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
			tipsGoodsView.iconTypes = -2;
			tipsGoodsView.fatherWindow = fatherWin;
			tipsGoodsView.backGround.gameObject.SetActive(false);
		}
	}


	public void UpdateViewInfo()
	{
		// Returns before MaskWindow.UnlockUI, so the empty case does not unlock here.
		if(currentEquip == null)
		{
			m_Kuang_2.SetActive(false);
			m_Kuang_3.SetActive(false);
			btn_AddMagic.disableButton(true);
			return;
		}
		else
		{
			string colorTag = string.Empty;
			if(AddMagicManager.Instance.GetCanAddMagic())
			{
				colorTag = "[33A70E]";
			}
			else
			{
				colorTag = "[FF0000]";
			}
			// Wraps "soul/cost", for example "30/50", in an NGUI colour tag closed by "[-]". The
			// colour depends on GetCanAddMagic.
			text_CostNum.text = string.Format("{0}{1}/{2}[-]", colorTag, AddMagicManager.Instance.GetAddMagicSoul().ToString(), AddMagicConfigManager.Instance.GetAddMagicCost().ToString());
			m_Kuang_2.SetActive(true);
			m_Kuang_3.SetActive(true);
			btn_AddMagic.disableButton(false);
			// Clears earlier flash effects before the rows are redrawn.
			InitEffect();

			UpdateAffixGrid();
			UpdateWashButton();
		}

		MaskWindow.UnlockUI();
	}

	/////////////////////////////////////////////////////////////////左右按钮显示隐藏
	void ArrowHide()
	{
		btn_Left.gameObject.SetActive(false);
		btn_Right.gameObject.SetActive(false);
	}

	void ArrowShow()
	{
		btn_Left.gameObject.SetActive(true);
		btn_Right.gameObject.SetActive(true);
	}

	/// <summary>
	/// For a list of 3, index 0 hides the left arrow and index 2 hides the right one. Index 100
	/// hides both.
	/// </summary>
	void UpdateArrowShow(int index)
	{
		if(index == 100)
		{
			ArrowHide();
			return;
		}
		else
		{
			ArrowShow();
		}

		if(equipList != null && equipList.Length > 1)
		{
			if((index - 1) < 0)
			{
				btn_Left.gameObject.SetActive(false);
			}
			else if((index + 1) > (equipList.Length - 1))
			{
				btn_Right.gameObject.SetActive(false);
			}
		}
	}

	//////////////////////////////////////////////////////////////	词条

	void HideAffixGrid()
	{
		// The tip text appears only when the equip has no affixes; every affix slot is hidden and
		// is shown again by UpdateAllAffix.
		if(currentEquip.addMagic.m_ModelAffix == null)
		{
			text_TipInfo.gameObject.SetActive(true);	
		}
		for(int i = 0 ; i < m_Affix.Length ; i ++)
		{
			m_Affix[i].gameObject.SetActive(false);
		} 
	}

	void UpdateAffixGrid()
	{
		if(currentEquip == null)
		{
			return;
		}

		HideAffixGrid();

		if (currentEquip.addMagic.m_ModelAffix != null)
		{
			text_TipInfo.gameObject.SetActive(false);
			// m_Affix must have at least this many slots, because UpdateAllAffix indexes it by
			// affix position.
			affixCount = currentEquip.addMagic.m_ModelAffix.Length;

			UpdateAllAffix(affixCount);			
		}

		UpdateWashButton();
	}

	void UpdateWashButton()
	{
		if(noAffixYet)
		{
			btn_Refresh.gameObject.SetActive(false);
		}
		else
		{
			btn_Refresh.gameObject.SetActive(true);
		}
	}


	//////////////////////////////////////////////////////////////加魔特效
	void EffectIcon()
	{
		// The effect is cached before it is created. After life × effectEndTime, the view is
		// redrawn and the four effect slots are flashed.
		EffectManager.Instance.CacheEffect ("Effect/UiEffect/Reinforced_SyntheticTwo", () => 
		{
			EffectCtrl effect = EffectManager.Instance.CreateEffect(m_EffectObj.transform ,"Effect/UiEffect/Reinforced_SyntheticTwo");
			StartCoroutine(Utils.DelayRun(()=>
			{
				UpdateViewInfo();
				EffectTextManager(4);
			}, effect.life*effectEndTime));
		});
	}

	/// <summary>
	/// Only the last slot is flagged, so only it schedules the unlock. effectPos needs at least
	/// sumIndex entries.
	/// </summary>
	void EffectTextManager(int sumIndex)
	{
		for(int i = 0; i < sumIndex; i ++)
		{
			if(i == (sumIndex - 1))
			{
				EffectText(effectPos[i].gameObject.transform , true);
			}
			else
			{
				EffectText(effectPos[i].gameObject.transform);
			}
		}
	}

	void EffectText(Transform point , bool IsLast = false)
	{
		// The UI is locked on every call, but only the last call schedules an unlock, after life ×
		// effectLock (1 s × 0.2 = 0.2 s).
		MaskWindow.LockUI();

		TweenScale effect_1 = TweenScale.Begin(point.gameObject , 0.1f, Vector3.one);
		effect_1.method = UITweener.Method.EaseIn;
		effect_1.from = new Vector3(5f, 5f, 1f);
		
		TweenScale effect_2 = TweenScale.Begin(point.gameObject , 0.1f, Vector3.one);
		effect_2.method = UITweener.Method.EaseIn;
		effect_2.from = new Vector3(5f, 5f, 1f);
		
		EffectCtrl effect = EffectManager.Instance.CreateEffect(point ,"Effect/Other/Flash");

		if(IsLast)
		{
			//刷新
			if(noAffixYet)
			{
				noAffixYet = false;
			}
			StartCoroutine(Utils.DelayRun(()=>
			{
				MaskWindow.UnlockUI();
			}, effect.life*effectLock));
		}
	}

	//////////////////////////////////////////////////////初始化特效
	void InitEffect()
	{
		// Walks a fixed count of 4 slots, so effectPos must hold at least four.
		for(int i = 0 ; i < 4 ; i ++)
		{
			if(effectPos[i].gameObject.transform.childCount > 0)
			{
				for(int j = 0 ; j < effectPos[i].gameObject.transform.childCount ; j ++)
				{
					GameObject.Destroy(effectPos[i].gameObject.transform.GetChild(j).gameObject);
				}
			}
		}
	}

	///////////////////////////////////////////////////////////////////
	void AddMagicInfoCallBack()
	{
		// Rebuilds the tips icon with the current soul count, so it shows what the player holds
		// after each server reply.
		PrizeSample sample = new PrizeSample(88 , AddMagicConfigManager.Instance.addMagicCostId , AddMagicManager.Instance.GetAddMagicSoul());
		tipsGoodsView.gameObject.SetActive(true);
		tipsGoodsView.init(sample);

		if(currentEquip != null)
		{
			// Sets noAffixYet from fresh server data before UpdateViewInfo uses it for the refresh
			// button.
			noAffixYet = currentEquip.addMagic.m_ModelAffix == null ? true : false;
		}

		UpdateViewInfo();
	}

	public void AddMagicEvent()
	{
		if(currentEquip.addMagic.m_ModelAffix != null)
		{
			// Records the affix count from before the enchant, when there is one.
			lastAffixLength = currentEquip.addMagic.m_ModelAffix.Length;
		}
		FPortManager.Instance.getFPort<AddMagicFPort>().AddMagic(currentEquip.uid.ToString() , AddMagicCallBack);
	}

	public void AddMagicCallBack()
	{
		// The manager is updated before noAffixYet is recomputed, so the flag reflects the equip
		// after the enchant.
		AddMagicManager.Instance.OnAddMagic();

		if(currentEquip != null)
		{
			noAffixYet = currentEquip.addMagic.m_ModelAffix == null ? true : false;
		}

		// The UI stays locked through the icon effect; the unlock comes from UpdateViewInfo and
		// the final EffectText delay.
		MaskWindow.LockUI();
		EffectIcon();
	}
	
	public void UpdateAllAffix(int length)
	{
		for(int i = 0 ; i < length ; i ++)
		{
			// Qualities not listed here keep whatever colour the row had before.
			switch(currentEquip.addMagic.m_ModelAffix[i].m_AffixQuality)
			{
			case AffixQuality.Green :
				m_Affix[i].text_Affix.color    = Colors.ADDMAGIC_GREEN;
				m_Affix[i].text_NumValue.color = Colors.ADDMAGIC_GREEN;
				break;
			case AffixQuality.Blue :
				m_Affix[i].text_Affix.color    = Colors.ADDMAGIC_BLUE;
				m_Affix[i].text_NumValue.color = Colors.ADDMAGIC_BLUE;
				break;
			case AffixQuality.Purple :
				m_Affix[i].text_Affix.color    = Colors.ADDMAGIC_PURPLE;
				m_Affix[i].text_NumValue.color = Colors.ADDMAGIC_PURPLE;
				break;
			case AffixQuality.Orange :
				m_Affix[i].text_Affix.color    = Colors.ADDMAGIC_ORANGE;
				m_Affix[i].text_NumValue.color = Colors.ADDMAGIC_ORANGE;
				break;
			default :
				break;
			}
			m_Affix[i].text_Attribute.text		= currentEquip.addMagic.m_ModelAffix[i].m_Attribute;
			m_Affix[i].sprite_Affix.spriteName  = currentEquip.addMagic.GetAffixName(i);
			m_Affix[i].gameObject.SetActive(true);
			m_Affix[i].text_NumValue.text		= AddMagicManager.Instance.GetStringAtValue(currentEquip.addMagic.m_ModelAffix[i]);
		}
	}
}
