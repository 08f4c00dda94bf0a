/*
 * Loads the enchant ("加魔") and wash ("洗练") settings once, through the singleton held by
 * SingleManager. The constructor first reads common config entry 54 for the open level and the
 * item id and amount of each cost. It then loads the affix and group sample tables and creates a
 * Prop for each cost item. The getters expose these values to the UI, and GetValueToStirngByIndex
 * formats an attribute value for display by its type.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public class AddMagicConfigManager 
{ 
	// 加魔
	private int addMagicCost; 

	// 洗练
	private int washCost;

	/// <summary>
	/// Stays -1 until InitCommonConfig has parsed the open level.
	/// </summary>
	int openLv = -1;
	public int addMagicCostId { get; private set; }
	public int washCostId { get; private set; }
	/// <summary>
	/// Built on first read with the soul count at that moment; later reads return the same cached
	/// instance.
	/// </summary>
	public PrizeSample AddMagicCost
	{
		get
		{
			if (_addMagicCost == null) { _addMagicCost =new PrizeSample(88.ToString(), addMagicCostId, AddMagicManager.Instance.GetAddMagicSoul()); }
			return _addMagicCost;
		}
	}
	/// <summary>
	/// Built lazily in the same way as AddMagicCost, holding the wash amount read on first access.
	/// </summary>
	public PrizeSample WashCost
	{
		get
		{
			if (_washCost == null) { _washCost = new PrizeSample(3.ToString(), washCostId, AddMagicManager.Instance.GetWashJingPo()); }
			return _washCost;
		}
	}	
	public Prop addMagicProp;
	public Prop washProp ;

	private PrizeSample _addMagicCost ;
	private PrizeSample _washCost ;

	int minQuality= 6;
	public Hashtable groupSample{get; private set;}
	public Hashtable affixSample{get; private set;}

	/// <summary>
	/// InitCommonConfig must run first, because the createProp calls below need addMagicCostId and
	/// washCostId.
	/// </summary>
	public AddMagicConfigManager()
	{
		InitCommonConfig ();

		affixSample = SampleManager.Instance.getAllSample<AddMagicAffixSample>("addMagic");
		groupSample = SampleManager.Instance.getAllSample<AddMagicGroupSample>("addMagicGroup");

		addMagicProp = PropManagerment.Instance.createProp(addMagicCostId);
		washProp = PropManagerment.Instance.createProp(washCostId);
	}
		

	//公用静态成员对象
	public static AddMagicConfigManager Instance
	{
		get
		{
			return SingleManager.Instance.getInstance<AddMagicConfigManager>();
		}
	}

	public void InitCommonConfig()
	{
		// Expects at least four fields: [1] the open level, then [2] and [3] as "itemId#amount"
		// pairs. For example "100#5" gives id 100 and cost 5. A shorter array throws.
		string[] str = CommonConfigManager.Instance.getStrArray(54);
		openLv = StringKit.toInt(str[1]);

		string[] addMagicParts = str[2].Split(new char[]{'#'});
		addMagicCostId = StringKit.toInt(addMagicParts[0]);
		addMagicCost = StringKit.toInt(addMagicParts[1]);

		string[] washParts = str[3].Split(new char[]{'#'});
		washCostId = StringKit.toInt(washParts[0]);
		washCost = StringKit.toInt(washParts[1]);
	}
	public int GetOpenLv {
		get {
						return openLv;
				}
	}

	PrizeSample parsePrize(string str)
	{
		// 10007&5
		string [] arr = str.Split(new char[]{'&'});
		PrizeSample sample = new PrizeSample();
		return sample;
	}

	public int GetMinQuality()
	{
		return minQuality;
	}

	public int GetAddMagicCost()
	{
		return addMagicCost;
	}

	public int GetWashCost()
	{
		return washCost;
	}

	public int GetGroupCount()
	{
		return groupSample.Count;
	}

	/// <summary>
	/// Returns the smallest group key, with 0 meaning "nothing seen yet". Keys {3,1,2} give 1, and
	/// an empty table gives 0.
	/// </summary>
	public int GetFirstGroupID()
	{
		int min = 0;
		foreach(int key in groupSample.Keys)
		{
			if(min == 0)
			{
				min = key;
			}
			else
			{
				if(key < min)
				{
					min = key;
				}
			}
		}
		return min;
	}

	/// <summary>
	/// Returns null when sid is absent, because the Hashtable indexer yields null and "as" keeps
	/// it.
	/// </summary>
	public AddMagicGroupSample GetGroupSampleAtSid(int sid)
	{
		return groupSample[sid] as AddMagicGroupSample;
	}

	public List<AddMagicGroupSample> GetAllGroupNeed()
	{
		List<AddMagicGroupSample> result = new List<AddMagicGroupSample>();
		foreach(AddMagicGroupSample sample in groupSample.Values)
		{
			result.Add(sample);
		}
		return result;
	}

	/// <summary>
	/// Flat stats return the bare number and the elemental types add four leading spaces. Every
	/// other type becomes a percentage, and with spaceFlag the two number_damage types are also
	/// padded. For example ("crit",15) gives "15", ("fire",15) gives "    15" and
	/// ("number_damage_add",15,true) gives "    15%".
	/// </summary>
	public string GetValueToStirngByIndex(string type , int value , bool spaceFlag = false)
	{
		if(type == "attack" ||
		   type == "agile" ||
		   type == "defense" ||
		   type == "hp" ||
		   type == "magic" ||
		   type == "max_hp" ||
		   type == "action_speed" ||
		   type == "crit" ||
		   type == "crit_reduce" ||
		   type == "crit_damage_add" ||
		   type == "crit_damage_reduce" ||
		   type == "parry_scale" ||
		   type == "parry_value" ||
		   type == "action_speed")
		{
			return value.ToString();
		}
		if(type == "soil" ||
		   type == "none" ||
		   type == "thunderm" ||
		   type == "fire" ||
		   type == "ice")
		{
			return "    " + value.ToString();
		}
		if(spaceFlag)
		{
			if(type == "number_damage_add" ||
			   type == "number_damage_reduce")
			{
				return "    " + value.ToString() + "%";
			}
			else
			{
				return value.ToString() + "%";
			}
		}
		else
		{
			return value.ToString() + "%";
		}
	}
}
