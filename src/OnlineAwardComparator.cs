/// <summary>
/// Orders gifts by ascending required online time.
/// </summary>
public class OnlineAwardComparator : Comparator
{
	public int compare(object o1, object o2)
	{
		OnlineAward onlineAward = o1 as OnlineAward;
		OnlineAward onlineAward2 = o2 as OnlineAward;
		if (onlineAward.getSample().getOnlineTime() > onlineAward2.getSample().getOnlineTime())
		{
			return 1;
		}
		return -1;
	}
}
