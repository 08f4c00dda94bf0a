/// <summary>
/// The goods table (see Goods).
/// </summary>
public class GoodsSampleManager : SampleConfigManager
{
    public GoodsSampleManager()
    {
        readConfig("goods");
    }

    public static GoodsSampleManager Instance
    {
        get { return SingleManager.Instance.getInstance<GoodsSampleManager>(); }
    }
}
