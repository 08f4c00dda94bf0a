using System.Collections;

public class FilterManager
{
	/// <summary>
	/// Builds a new list of the items the handler accepts, keeping input order.
	/// </summary>
	public static ArrayList GetFilterArray(ArrayList list,FilterHander filterHander)
	{
		ArrayList arrayList = new ArrayList ();
		
		foreach (var item in list) {
			if(filterHander(item))
			{
				arrayList.Add(item);		
			}
		}
		return arrayList;
	}
	
	public delegate bool FilterHander(object  obj );
}
