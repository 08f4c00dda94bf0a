/*
 * Shows one camp donation entry with its cost item and a used/limit counter, and runs the donate
 * flow. Init must come first: it stores the entry info, creates the goods view and sets the cost.
 * Clicks on the button and on the goods icon both lead to OnClickItem. That method checks the
 * limit and the player's currency, asks for confirmation and sends the donation. On success it
 * updates the shared DonateData list and redraws the counter.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampDonateItemCtrl : MonoBase {

	public Transform goodsParent;
	public UILabel addExploitLabel;
	public ButtonBase btn;
	/// <summary>
	/// 按钮显示对象，根据可捐赠状态切换显示
	/// </summary>
	public GameObject btnShow;


	private GoodsView goodsView;
	private CampDonateInfo _mInfo;
	private PrizeSample cost;

	private CampLegionHallContent fatherContent;

	/// <summary>
	/// 增加精英值数目
	/// </summary>
	private int exploitAdd = 0;

	#region PROP
	private CampFProt fport
	{
		get
		{
			return FPortManager.Instance.getFPort<CampFProt> ();
		}
	}
	#endregion


	void Awake()
	{
		btn.onClickEvent = OnClickItem;
	}

	public void Init(GameObject goodPrefab,CampDonateInfo info,CampLegionHallContent _fatherContent)
	{
		_mInfo = info;
		fatherContent = _fatherContent;

		goodsView = Instantiate(goodPrefab).GetComponent<GoodsView>();
		goodsView.transform.parent = goodsParent;

		for(int i = 0;i < info.awards.Length;i ++)
		{
			if(info.awards[i].type == 75)//75为军团精英值
			{
				exploitAdd = info.awards[i].num;
				break;
			}
		}

		goodsView.transform.localScale = Vector3.one;
		goodsView.transform.localPosition = Vector3.zero;
		goodsView.iconTypes = -1;


		// The cost is kept so OnClickItem can compare it with the player's money or gems.
		goodsView.init(cost = info.cost);
		goodsView.onClickCallback = onClickGoods;

		showUI();
	}

	private void showUI()
	{
		int times = 0;
		// Record IDs are strings parsed to int to match the entry id; no record counts as zero
		// donations.
		CampDonateData record = CampManagerment.Instance.DonateData.Find((CampDonateData p)=>{return StringKit.toInt(p.ID) == _mInfo.id;});
		if(record != null)
		{
			times = record.times;
		}
		// With times 2 and limit 3 this shows "2/3" and the button stays enabled; at 3 it is
		// disabled and btnShow hidden.
		addExploitLabel.text = times.ToString() +"/"+ _mInfo.chanceLimite;
		bool isActive = times < _mInfo.chanceLimite;
		btnShow.gameObject.SetActive(isActive);
		btn.disableButton(!isActive);		
	}

	/// <summary>
	/// Uses goodsView, so it must run after Init.
	/// </summary>
	public void SetFather(WindowBase father,CampLegionHallContent content)
	{
		goodsView.fatherWindow = father;
		fatherContent = content;
	}
	private void onClickGoods()
	{
		OnClickItem ();
	}

	private void OnClickItem(GameObject go = null)
	{
		// The limit is checked again here, since the shared list may have changed after the last
		// showUI.
		CampDonateData record = CampManagerment.Instance.DonateData.Find((CampDonateData p)=>{return StringKit.toInt(p.ID) == _mInfo.id;});
		if(record != null && record.times >= _mInfo.chanceLimite)
		{
			UiManager.Instance.createMessageLintWindow(Language("campLegion_27"), true);
			MaskWindow.UnlockUI ();
			return;
		}

		string currency = string.Empty;

		if(cost.type == (int)Goods.TYPE.COIN)
		{
			currency = Language("s0049");

			if(cost.num > UserManager.Instance.self.getMoney())
			{
				MessageWindow.ShowMoneyGet(Language("Evo06"));
				return;
			}
		}
		else if(cost.type == (int)Goods.TYPE.GEM)
		{
			currency = Language("s0048");
			if(UserManager.Instance.self.getRMB() < cost.num)
			{
				MessageWindow.ShowRecharge(Language("s03550"));
				return;
			}
		}
		else
		{
			Debug.LogError("莫名消耗type:"+cost.type);
		}

		string awardNames = string.Empty;
		for(int i = 0;i < _mInfo.awards.Length;i ++)
		{
			awardNames += _mInfo.awards[i].num + _mInfo.awards[i].getPrizeName() + "\n";
		}

		UiManager.Instance.createMessageWindowByTwoButton(Language("campLegion_26",cost.num+currency,awardNames),delegate(MessageHandle msg) 
		{
			
			// Button 0 is cancel: the UI is unlocked and nothing is sent.
			if(msg.buttonID == 0)
			{
				MaskWindow.UnlockUI ();
				return;
			}
							
			fport.Donate(_mInfo.id,delegate() 
			{
				List<CampDonateData> data = CampManagerment.Instance.DonateData;
				
				if(data == null)
				{
					data = new List<CampDonateData>();
				}
				
				bool hasData = false;
				
				// Increments the matching record, or adds one with times 1, so the following
				// showUI reads the new count.
				for(int i = 0;i < data.Count;i ++)
				{
					if(StringKit.toInt(data[i].ID) == _mInfo.id)
					{
						data[i].times ++;
						
						hasData = true;
						break;
					}
				}
				if(!hasData)
				{
					CampDonateData newItemData = new CampDonateData();
					newItemData.ID = _mInfo.id.ToString();
					newItemData.times = 1;
					data.Add(newItemData);
				}
				
				//通知
				fatherContent.OnDonateSuccess(_mInfo);
				
				showUI();
			});
		});
	}

}
