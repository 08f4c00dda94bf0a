/*
 * Makes sure the source or the target is among the candidates. If it is absent, it overwrites the
 * first entry. An empty list stays empty.
 */
using System.Collections.Generic;

public class WithSelecter : BaseSelecter
{
	public const string SEFT = "self";
	public const string TAGETER = "targeter";
	private string value;

	public override void parse(string[] str)
	{
		base.parse(str);
		value = str[1];
	}

	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
		// Stays null when the value is neither "self" nor "targeter".
		CharacterData chosen = null;
		if (value == SEFT)
		{
			chosen = source;
		}
		else if (value == TAGETER)
		{
			chosen = target;
		}
		if (selectList.Count > 0)
		{
			bool found = false;
			for (int i = 0; i < selectList.Count; i++)
			{
				if (chosen == selectList[i])
				{
					found = true;
					break;
				}
			}
			if (!found)
			{
				selectList[0] = chosen;
			}
		}
	}
}
