/// <summary>
/// A singleton through SingleManager whose construction reads the activeTime config that ActiveTime
/// rows parse.
/// </summary>
public class ActiveTimeSampleManager : SampleConfigManager
{
    public ActiveTimeSampleManager()
    {
        readConfig("activeTime");
    }

    public static ActiveTimeSampleManager Instance
    {
        get { return SingleManager.Instance.getInstance<ActiveTimeSampleManager>(); }
    }
}
