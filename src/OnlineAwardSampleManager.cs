using System.Linq;

/// <summary>
/// The online gift table, Resources/Config/onlineAward.txt: one gift a row, in no set order.
/// </summary>
public class OnlineAwardSampleManager
{
    private OnlineAward[] awards = SampleManager.Instance.getAllSample<OnlineAwardSample>("onlineAward").Values
        .Cast<OnlineAwardSample>().Select(sample => new OnlineAward(sample)).ToArray();

    public static OnlineAwardSampleManager Instance
    {
        get { return SingleManager.Instance.getInstance<OnlineAwardSampleManager>(); }
    }

    public OnlineAward[] getAllOnlineAward()
    {
        return awards;
    }
}
