/// <summary>
/// Orders OnlineAward objects by the online time their samples require, shortest first, for sorting
/// in OnlineAwardManager.
/// </summary>
public class OnlineAwardComparator : Comparator
{
	public int compare(object o1, object o2)
	{
		OnlineAward first = o1 as OnlineAward;
		OnlineAward second = o2 as OnlineAward;
		if (first.getSample().getOnlineTime() > second.getSample().getOnlineTime())
		{
			return 1;
		}
		return -1;
	}
}
