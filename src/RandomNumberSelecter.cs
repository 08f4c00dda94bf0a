/*
 * Removes random candidates until at most value remain. A list already that small is unchanged,
 * and a value of 0 or less empties it.
 */
using System.Collections.Generic;

public class RandomNumberSelecter : BaseSelecter
{
	private int value;
	
	public override void parse(string[] str)
	{
		base.parse(str);
		value = StringKit.toInt(str[1]);
	}
	
	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
		int index = 0;
		while (selectList.Count > value)
		{
			index = BattleManager.Instance.randomValue(1, selectList.Count + 1) - 1;
			selectList.RemoveAt(index);
		}
	}
}
