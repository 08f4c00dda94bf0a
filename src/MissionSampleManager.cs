/// <summary>
/// Loads the "mission" table on construction; its shared instance comes from SingleManager, and
/// rows come back as MissionSample by sid.
/// </summary>
public class MissionSampleManager : SampleConfigManager
{
    public MissionSampleManager()
    {
        readConfig("mission");
    }

    public static MissionSampleManager Instance
    {
        get { return SingleManager.Instance.getInstance<MissionSampleManager>(); }
    }

    public MissionSample getMissionSampleBySid(int sid)
    {
        return getSampleBySid<MissionSample>(sid);
    }
}
