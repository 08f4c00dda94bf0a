/*
 * Sets the list to only the source ("self") or only the target ("targeter"), or removes the source
 * ("noself"). Any other value leaves the list unchanged.
 */
using System.Collections.Generic;

public class WithoutSelecter : BaseSelecter
{
	public const string SEFT = "self";
	public const string TAGETER = "targeter";
	public const string NO_SEFT = "noself";
	private string value;
	
	public override void parse(string[] str)
	{
		base.parse(str);
		value = str[1];
	}
	
	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
		CharacterData item = null;
		if (value == SEFT)
		{
			item = source;
			selectList.Clear();
			selectList.Add(item);
		}
		else if (value == TAGETER)
		{
			item = target;
			selectList.Clear();
			selectList.Add(item);
		}
		else if (value == NO_SEFT)
		{
			item = source;
			// List.Remove drops only the first occurrence of the source, if present.
			selectList.Remove(item);
		}
	}
}
