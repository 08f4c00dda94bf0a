/*
 * Parses one '|'-separated group row. Field 2 holds '#'-separated affix lists of '-'-separated
 * ints, field 3 the descriptions and field 4 '@'-separated effect lists. Both dictionaries are
 * keyed by list position.
 */
using System.Collections.Generic;

public class AddMagicGroupSample:Sample
{
	public string name;
	public string[] describe;
	public Dictionary<int, int[]> affix = new Dictionary<int, int[]>();
	public Dictionary<int ,AttrEffect[]> effects  = new Dictionary<int ,AttrEffect[]>();
	public AddMagicGroupSample()
	{
	}
	
	public override void parse(int sid, string str)
	{
		this.sid = sid;
		string[] arr = str.Split('|');
		name = arr[1];
		string [] affixLists = arr[2].Split(new char[]{'#'});
		// For example, "1-2#3" gives {0:[1,2], 1:[3]}.
		for (int i = 0; i < affixLists.Length; i++)
		{
			string[] strArr = affixLists[i].Split(new char[]{'-'});
			int[] intArr = new int[strArr.Length];
			for (int j = 0; j < strArr.Length; j++)
			{
				intArr[j] = StringKit.toInt(strArr[j]);
			}
			affix.Add(i, intArr);
		}

		describe = arr[3].Split(new char[]{'#'});

		string[] effectLists = arr[4].Split(new char[] { '@' });
		for (int i = 0; i < effectLists.Length; i++)
		{
			// Each '@' chunk is handed to AttrEffect.parseAttr with '#' as its separator.
			AttrEffect[] effect = AttrEffect.parseAttr(effectLists[i], '#');
			effects.Add(i, effect);
		}
	}
}
