/*
 * Picks one candidate: the lowest-indexed one sharing the source's column (TeamPosIndex modulo 5),
 * or a random candidate when none shares it. The list is left holding just that one. The
 * comparator is protected so subclasses reuse the same ordering.
 */
using System.Collections.Generic;

public class RightInFrontSelecter : BaseSelecter
{
	private string value;
	protected Comparator comparator = new IndexComparator();
	
	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
		if (selectList.Count == 0)
		{
			return;
		}
		List<CharacterData> list = new List<CharacterData>();
		// Column matching works on a copy so that the full list is still there for the random
		// fallback.
		ListKit.AddRange(list, selectList);
		for (int i = 0; i < list.Count; i++)
		{
			CharacterData characterData = list[i];
			// Source slot 7 has 7 % 5 = 2, so candidates in slots 2 and 12 match and the one in
			// slot 8 is dropped.
			if (characterData.TeamPosIndex % 5 != source.TeamPosIndex % 5)
			{
				list.RemoveAt(i--);
			}
		}
		CharacterData chosen = null;
		if (list.Count == 0)
		{
			int index = BattleManager.Instance.randomValue(1, selectList.Count + 1) - 1;
			chosen = selectList[index];
			selectList.Clear();
			selectList.Add(chosen);
		}
		else
		{
			CharacterData[] array = list.ToArray();
			// The sort is ascending by TeamPosIndex, so array[0] is the lowest slot: slot 2 from
			// the example above.
			SetKit.sort(array, comparator);
			chosen = array[0];
			selectList.Clear();
			selectList.Add(chosen);
		}
	}
	
	/// <summary>
	/// Orders characters by ascending TeamPosIndex; non-CharacterData pairs compare as equal.
	/// </summary>
	public class IndexComparator : Comparator
	{
		public int compare(object o1, object o2)
		{
			CharacterData first = o1 as CharacterData;
			CharacterData second = o2 as CharacterData;
			if (first == null || second == null)
			{
				return 0;
			}
			if (first.TeamPosIndex > second.TeamPosIndex)
			{
				return 1;
			}
			if (first.TeamPosIndex < second.TeamPosIndex)
			{
				return -1;
			}
			return 0;
		}
	}
}
