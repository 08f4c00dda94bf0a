/*
 * Keeps the candidates from the first configured row that has any. Row numbers are tried in config
 * order, and the list is replaced by the first non-empty row. If every configured row is empty,
 * the list is left unchanged.
 */
using System.Collections.Generic;

public class RowSelecter : BaseSelecter
{
	public const int FORE = 1;
	public const int MIDDLE = 2;
	public const int AFTER = 3;
	public const int COL_NUM = 5;
	private int[] row;
	
	public override void parse(string[] str)
	{
		base.parse(str);
		// Each item after str[0] is a row number; their order sets the priority.
		row = new int[str.Length - 1];
		for (int i = 1; i < str.Length; i++)
		{
			row[i - 1] = StringKit.toInt(str[i]);
		}
	}
	
	public override void selecter(CharacterData target, List<CharacterData> selectList)
	{
		List<CharacterData> list;
		for (int i = 0; i < row.Length; i++)
		{
			list = selectRow(row[i], selectList);
			if (list.Count > 0)
			{
				// The first non-empty row wins, and later rows are not examined.
				selectList.Clear();
				ListKit.AddRange(selectList, list);
				break;
			}
		}
	}
	
	/// <summary>
	/// Row r covers slots (r - 1) * 5 + 1 to r * 5; for example row 3 covers 11 to 15.
	/// </summary>
	private List<CharacterData> selectRow(int r, List<CharacterData> selectList)
	{
		List<CharacterData> list = new List<CharacterData>();
		CharacterData characterData;
		for (int i = 0; i < selectList.Count; i++)
		{
			characterData = selectList[i];
			if (characterData.TeamPosIndex > (r - 1) * 5 && characterData.TeamPosIndex <= r * 5)
			{
				list.Add(selectList[i]);
			}
		}
		return list;
	}
}
