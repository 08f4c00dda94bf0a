/*
 * Narrows a candidate list to the first N characters after ranking them by one attribute. parse
 * reads the mode, the attribute key and N from str[1] to str[3]. selecter copies the list into an
 * array, sorts that array with the nested comparator, then refills the list with the first N
 * entries. In both modes the comparator puts larger attribute values first. The mode only sets the
 * isDescend flag, which breaks ties by position times camp, and on the min path it also passes an
 * extra flag to SetKit.sort.
 */
using System.Collections.Generic;

public class AttrSelecter : BaseSelecter
{
	private const string ATTR_MIN_TYPE = "min";
	private const string ATTR_MAX_TYPE = "max";
	
	private string type;
	private string attr;
	private int number;
	/// <summary>
	/// One comparator instance is reused by every call; selecter resets its attr and isDescend
	/// before each sort.
	/// </summary>
	private AttrComparator comparator = new AttrComparator();
	
	public override void parse(string[] str)
	{
		base.parse(str);
		type = str[1];
		attr = str[2];
		// str[0] is skipped; mode, attribute key and count start at index 1.
		number = StringKit.toInt(str[3]);
	}
	
	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
		comparator.attr = attr;
		// The candidates are copied out before Clear because the same list is refilled from the
		// sorted copy.
		CharacterData[] sortList = selectList.ToArray();
		selectList.Clear();
		// A mode other than "max" or "min" skips sorting, so the first N candidates are kept in
		// their original order.
		switch (type)
		{
			case ATTR_MAX_TYPE:
				comparator.isDescend = false;
				SetKit.sort(sortList, comparator);
				break;
			case ATTR_MIN_TYPE:
				comparator.isDescend = true;
				SetKit.sort(sortList, comparator, true);
				break;
		}
		
		// The count is capped at the number of candidates: with N = 3 and 2 candidates, both are
		// kept. N of 0 or less keeps none.
		int count = number;
		if (count > sortList.Length)
		{
			count = sortList.Length;
		}
		for (int i = 0; i < count; i++)
		{
			selectList.Add(sortList[i]);
		}
	}
	
	public class AttrComparator : Comparator
	{
		public string attr;
		public bool isDescend;
		
		/// <summary>
		/// Returns 0, meaning the pair is treated as equal, when either object is not a
		/// CharacterData or the attribute key is not one of the listed ones.
		/// </summary>
		public int compare(object o1, object o2)
		{
			CharacterData dat1 = o1 as CharacterData;
			CharacterData dat2 = o2 as CharacterData;
			if (dat1 == null || dat2 == null)
			{
				return 0;
			}
			switch (attr)
			{
				case "hp":
					return compareAttrByHp(dat1, dat2, isDescend);
				case "max_hp":
					return compareAttrByMaxHp(dat1, dat2, isDescend);
				case "hp_pro":
					return compareAttrByHpPro(dat1, dat2, isDescend);
				case "magic":
					return compareAttrByMagic(dat1, dat2, isDescend);
				case "defense":
					return compareAttrByDefense(dat1, dat2, isDescend);
				case "agile":
					return compareAttrByAgile(dat1, dat2, isDescend);
				case "physicsAttack":
					return compareAttrByPhysicsAttack(dat1, dat2, isDescend);
				case "anger":
					return compareAttrByAnger(dat1, dat2, isDescend);
			}
			return 0;
		}
		
		/// <summary>
		/// A higher hp sorts first. On equal hp, each side scores TeamPosIndex * camp, for example
		/// slot 3 in camp 2 scores 6 and slot 4 in camp 1 scores 4. With isDescend true the higher
		/// score goes first; otherwise the lower score does. The sibling comparers below follow the
		/// same pattern.
		/// </summary>
		private int compareAttrByHp(CharacterData fighter1, CharacterData fighter2, bool isDescend)
		{
			long attr1 = fighter1.attrHolder.getHp();
			long attr2 = fighter2.attrHolder.getHp();
			if (attr1 > attr2)
			{
				return -1;
			}
			if (attr1 < attr2)
			{
				return 1;
			}
			int s1 = fighter1.TeamPosIndex * fighter1.camp;
			int s2 = fighter2.TeamPosIndex * fighter2.camp;
			if (s1 > s2)
			{
				return isDescend ? -1 : 1;
			}
			if (s1 < s2)
			{
				return isDescend ? 1 : -1;
			}
			return 0;
		}
		
		private int compareAttrByMaxHp(CharacterData fighter1, CharacterData fighter2, bool isDescend)
		{
			long attr1 = fighter1.attrHolder.MaxHp;
			long attr2 = fighter2.attrHolder.MaxHp;
			if (attr1 > attr2)
			{
				return -1;
			}
			if (attr1 < attr2)
			{
				return 1;
			}
			int s1 = fighter1.TeamPosIndex * fighter1.camp;
			int s2 = fighter2.TeamPosIndex * fighter2.camp;
			if (s1 > s2)
			{
				return isDescend ? -1 : 1;
			}
			if (s1 < s2)
			{
				return isDescend ? 1 : -1;
			}
			return 0;
		}
		
		/// <summary>
		/// Ranks by hp as a share of max hp in units of 1/10000: 500 of 1000 gives 5000000 / 1000 =
		/// 5000 and 300 of 400 gives 7500, so the second character sorts first. The position
		/// tie-break is used only when hp and max hp are both identical.
		/// </summary>
		private int compareAttrByHpPro(CharacterData fighter1, CharacterData fighter2, bool isDescend)
		{
			long scaledHp1 = fighter1.attrHolder.getHp() * 10000L;
			long scaledHp2 = fighter2.attrHolder.getHp() * 10000L;
			long maxHp = fighter1.attrHolder.MaxHp;
			long maxHp2 = fighter2.attrHolder.MaxHp;
			if (scaledHp1 == scaledHp2 && maxHp == maxHp2)
			{
				int s1 = fighter1.TeamPosIndex * fighter1.camp;
				int s2 = fighter2.TeamPosIndex * fighter2.camp;
				if (s1 > s2)
				{
					return isDescend ? -1 : 1;
				}
				if (s1 < s2)
				{
					return isDescend ? 1 : -1;
				}
				return 0;
			}
			// Integer division truncates, so two different fractions that truncate to the same
			// value return 0 with no tie-break.
			if (scaledHp1 / maxHp > scaledHp2 / maxHp2)
			{
				return -1;
			}
			if (scaledHp1 / maxHp < scaledHp2 / maxHp2)
			{
				return 1;
			}
			return 0;
		}
		
		private int compareAttrByMagic(CharacterData fighter1, CharacterData fighter2, bool isDescend)
		{
			long attr1 = fighter1.attrHolder.getTotalMagic();
			long attr2 = fighter2.attrHolder.getTotalMagic();
			if (attr1 > attr2)
			{
				return -1;
			}
			if (attr1 < attr2)
			{
				return 1;
			}
			int s1 = fighter1.TeamPosIndex * fighter1.camp;
			int s2 = fighter2.TeamPosIndex * fighter2.camp;
			if (s1 > s2)
			{
				return isDescend ? -1 : 1;
			}
			if (s1 < s2)
			{
				return isDescend ? 1 : -1;
			}
			return 0;
		}
		
		private int compareAttrByDefense(CharacterData fighter1, CharacterData fighter2, bool isDescend)
		{
			long attr1 = fighter1.attrHolder.getTotalPhysicsDefense();
			long attr2 = fighter2.attrHolder.getTotalPhysicsDefense();
			if (attr1 > attr2)
			{
				return -1;
			}
			if (attr1 < attr2)
			{
				return 1;
			}
			int s1 = fighter1.TeamPosIndex * fighter1.camp;
			int s2 = fighter2.TeamPosIndex * fighter2.camp;
			if (s1 > s2)
			{
				return isDescend ? -1 : 1;
			}
			if (s1 < s2)
			{
				return isDescend ? 1 : -1;
			}
			return 0;
		}
		
		private int compareAttrByAgile(CharacterData fighter1, CharacterData fighter2, bool isDescend)
		{
			long attr1 = fighter1.attrHolder.getTotalAgile();
			long attr2 = fighter2.attrHolder.getTotalAgile();
			if (attr1 > attr2)
			{
				return -1;
			}
			if (attr1 < attr2)
			{
				return 1;
			}
			int s1 = fighter1.TeamPosIndex * fighter1.camp;
			int s2 = fighter2.TeamPosIndex * fighter2.camp;
			if (s1 > s2)
			{
				return isDescend ? -1 : 1;
			}
			if (s1 < s2)
			{
				return isDescend ? 1 : -1;
			}
			return 0;
		}
		
		private int compareAttrByPhysicsAttack(CharacterData fighter1, CharacterData fighter2, bool isDescend)
		{
			long attr1 = fighter1.attrHolder.getTotalPhysicsAttack();
			long attr2 = fighter2.attrHolder.getTotalPhysicsAttack();
			if (attr1 > attr2)
			{
				return -1;
			}
			if (attr1 < attr2)
			{
				return 1;
			}
			int s1 = fighter1.TeamPosIndex * fighter1.camp;
			int s2 = fighter2.TeamPosIndex * fighter2.camp;
			if (s1 > s2)
			{
				return isDescend ? -1 : 1;
			}
			if (s1 < s2)
			{
				return isDescend ? 1 : -1;
			}
			return 0;
		}
		
		private int compareAttrByAnger(CharacterData fighter1, CharacterData fighter2, bool isDescend)
		{
			// Anger is read as an int rather than a long. The ranking and tie-break rules are
			// otherwise the same as for the other attributes.
			int attr1 = fighter1.attrHolder.getNowAnger();
			int attr2 = fighter2.attrHolder.getNowAnger();
			if (attr1 > attr2)
			{
				return -1;
			}
			if (attr1 < attr2)
			{
				return 1;
			}
			int s1 = fighter1.TeamPosIndex * fighter1.camp;
			int s2 = fighter2.TeamPosIndex * fighter2.camp;
			if (s1 > s2)
			{
				return isDescend ? -1 : 1;
			}
			if (s1 < s2)
			{
				return isDescend ? 1 : -1;
			}
			return 0;
		}
	}
}
