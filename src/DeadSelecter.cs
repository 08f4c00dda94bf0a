/*
 * Filters candidates by whether they are dead. LIVE removes dead characters and DEAD removes
 * living ones; any other value leaves the list unchanged.
 */
using System.Collections.Generic;

public class DeadSelecter : BaseSelecter
{
	public const int LIVE = 1;
	public const int DEAD = 2;
	private int value;

	public override void parse(string[] str)
	{
		base.parse(str);
		value = StringKit.toInt(str[1]);
	}

	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
		for (int i = 0; i < selectList.Count; i++)
		{
			CharacterData characterData = selectList[i];
			if (value == LIVE && characterData.isDead())
			{
				selectList.RemoveAt(i--);
			}
			else if (value == DEAD && !characterData.isDead())
			{
				selectList.RemoveAt(i--);
			}
		}
	}
}
