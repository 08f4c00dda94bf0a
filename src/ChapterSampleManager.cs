/// <summary>
/// Reads the "chapter" table when SingleManager first creates it, then hands out rows as
/// ChapterSample by sid.
/// </summary>
public class ChapterSampleManager : SampleConfigManager
{
    public ChapterSampleManager()
    {
        readConfig("chapter");
    }

    public static ChapterSampleManager Instance
    {
        get { return SingleManager.Instance.getInstance<ChapterSampleManager>(); }
    }

    public ChapterSample getChapterSampleBySid(int sid)
    {
        return getSampleBySid<ChapterSample>(sid);
    }
}
