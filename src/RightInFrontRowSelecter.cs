/*
 * Picks the front target in the source's column as the base selector does, then adds the other
 * candidates from that target's row of five. The chosen target stays first in the list.
 */
using System.Collections.Generic;

public class RightInFrontRowSelecter : RightInFrontSelecter
{
	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
		// The list is copied first because base.selecter shrinks it to a single entry.
		List<CharacterData> list = new List<CharacterData>();
		ListKit.AddRange(list, selectList);
		base.selecter(target, selectList);
		if (selectList.Count == 0)
		{
			return;
		}
		CharacterData rightEnemy = selectList[0];
		// Rows hold five slots: slot 7 gives (7 - 1) / 5 + 1 = 2, so slots 6 to 10 are taken.
		int row = (rightEnemy.TeamPosIndex - 1) / 5 + 1;
		selectList.Clear();
		selectList.Add(rightEnemy);
		for (int i = 0; i < list.Count; i++)
		{
			CharacterData characterData = list[i];
			if (rightEnemy == characterData)
			{
				continue;
			}
			if (characterData.TeamPosIndex > (row - 1) * 5 && characterData.TeamPosIndex <= row * 5)
			{
				selectList.Add(characterData);
			}
		}
	}
}
