/// <summary>
/// Loads the "notice" table on construction; its shared instance comes from SingleManager.
/// </summary>
public class NoticeSampleManager : SampleConfigManager
{
    public NoticeSampleManager()
    {
        readConfig("notice");
    }

    public static NoticeSampleManager Instance
    {
        get { return SingleManager.Instance.getInstance<NoticeSampleManager>(); }
    }
}
