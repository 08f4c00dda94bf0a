/*
 * Returns a new ArrayList of the items, in their original order, for which the delegate returns
 * true.
 */
using System.Collections;

public class FilterManager
{
	public static ArrayList GetFilterArray(ArrayList list,FilterHander filterHander)
	{
		ArrayList accepted = new ArrayList ();
		
		foreach (var item in list) {
			if(filterHander(item))
			{
				accepted.Add(item);		
			}
		}
		return accepted;
	}
	
	public delegate bool FilterHander(object  obj );
}
