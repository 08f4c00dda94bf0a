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
		CharacterData characterData = null;
		if (value == SEFT)
		{
			characterData = source;
		}
		else if (value == TAGETER)
		{
			characterData = target;
		}
		// Makes sure the chosen fighter is present. If it is absent, it overwrites the first
		// entry, so the count never changes; an empty list stays empty.
		if (selectList.Count > 0)
		{
			bool flag = false;
			for (int i = 0; i < selectList.Count; i++)
			{
				if (characterData == selectList[i])
				{
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				selectList[0] = characterData;
			}
		}
	}
}
