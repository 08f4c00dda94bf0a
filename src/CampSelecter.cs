/*
 * Keeps only candidates of one camp, chosen relative to the source. SELF keeps the source's own
 * camp; TARGET keeps the other one.
 */
using System.Collections.Generic;

public class CampSelecter : BaseSelecter
{
	public const int SELF = 1;
	public const int TARGET = 2;
	protected int camp;
	
	public override void parse(string[] str)
	{
		base.parse(str);
		camp = StringKit.toInt(str[1]);
	}
	
	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
		int targetCamp = 0;
		if (camp == SELF)
		{
			targetCamp = source.camp;
		}
		else if (camp == TARGET)
		{
			// Camp 1 maps to 2 and any other camp maps to 1. A camp setting other than SELF or
			// TARGET leaves targetCamp at 0.
			targetCamp = ((source.camp != 1) ? 1 : 2);
		}
		for (int i = 0; i < selectList.Count; i++)
		{
			if (selectList[i].camp == targetCamp)
			{
				continue;
			}
			// Steps i back so the entry that slides into the freed slot is still checked.
			selectList.RemoveAt(i--);
		}
	}
	
	public int getCamp()
	{
		return camp;
	}
}
