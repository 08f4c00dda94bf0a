/*
 * Leaves the candidate list untouched, so it passes through unfiltered.
 */
using System.Collections.Generic;

public class NullSelecter : BaseSelecter
{
	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
	}
}
