/*
 * Trims candidates to a count chosen by a weighted roll. The config is read as pairs of keep count
 * and cumulative threshold. The roll picks the first pair whose threshold reaches it, and random
 * candidates are then removed until that many remain.
 */
using System.Collections.Generic;

public class RandomTargetNumSelecter : BaseSelecter
{
	private int[,] value;
	
	public override void parse(string[] str)
	{
		base.parse(str);
		// Items after str[0] are read in pairs. For example "1,50,2,100" gives rows (1,50) and
		// (2,100).
		int pairCount = (str.Length - 1) / 2;
		value = new int[pairCount, 2];
		int fieldIndex;
		for (int i = 1; i < str.Length; i += 2)
		{
			fieldIndex = i - 1;
			value[fieldIndex / 2, 0] = StringKit.toInt(str[i]);
			value[fieldIndex / 2, 1] = StringKit.toInt(str[i + 1]);
		}
	}
	
	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
		int keepCount = 0;
		// value.Length counts every cell, so (Length - 1) / 2 is the last row, for example (4 - 1)
		// / 2 = 1 for two rows. The roll spans from 1 up to that row's threshold.
		int roll = BattleManager.Instance.randomValue(1, value[(value.Length - 1) / 2, 1] + 1);
		for (int i = 0; i < value.Length; i++)
		{
			// With rows (1,50) and (2,100), a roll of 30 keeps 1 candidate and a roll of 70 keeps
			// 2.
			if (value[i, 1] >= roll)
			{
				keepCount = value[i, 0];
				break;
			}
		}
		int index = 0;
		while (selectList.Count > keepCount)
		{
			index = BattleManager.Instance.randomValue(1, selectList.Count + 1) - 1;
			selectList.RemoveAt(index);
		}
	}
}
