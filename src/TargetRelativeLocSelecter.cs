/*
 * Keeps candidates whose position relative to the source matches one of the configured tokens
 * "self", "left" or "right". Candidates with no listed relation are removed in place.
 */
using System.Collections.Generic;

public class TargetRelativeLocSelecter : BaseSelecter
{
	public const string SEFT = "self";
	public const string RIGHT = "right";
	public const string LEFT = "left";
	private string[] value;
	
	public override void parse(string[] str)
	{
		base.parse(str);
		value = new string[str.Length - 1];
		for (int i = 1; i < str.Length; i++)
		{
			value[i - 1] = str[i];
		}
	}
	
	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
		string relation = null;
		for (int i = 0; i < selectList.Count; i++)
		{
			CharacterData characterData = selectList[i];
			relation = select(source.TeamPosIndex, characterData.TeamPosIndex);
			int j;
			// The empty loop stops at the first matching token; j equal to value.Length means
			// nothing matched. A null relation never matches.
			for (j = 0; j < value.Length && !(relation == value[j]); j++)
			{
			}
			if (j == value.Length)
			{
				selectList.RemoveAt(i--);
			}
		}
	}
	
	/// <summary>
	/// Equal slots give "self". In battle type 1, adjacency is plain index difference: 6 to 7 is
	/// right. Otherwise columns (index - 1) % 5 are compared regardless of row: 7 (column 1) to 13
	/// (column 2) is right.
	/// </summary>
	private string select(int e1, int e2)
	{
		if (e1 == e2)
		{
			return SEFT;
		}
		if (BattleManager.battleData.battleType == 1)
		{
			if (e1 - e2 == 1)
			{
				return LEFT;
			}
			if (e2 - e1 == 1)
			{
				return RIGHT;
			}
			return null;
		}
		int col1 = (e1 - 1) % 5;
		int col2 = (e2 - 1) % 5;
		if (col1 - col2 == 1)
		{
			return LEFT;
		}
		if (col2 - col1 == 1)
		{
			return RIGHT;
		}
		return null;
	}
}
