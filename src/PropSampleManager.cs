/// <summary>
/// The prop table: sid|name|icon|quality.
/// </summary>
public class PropSampleManager : SampleConfigManager
{
    public PropSampleManager()
    {
        // Read at construction; PrizeSample and Prop take column 1 as name, 2 as icon path, 3 as
        // quality.
        readConfig("prop");
    }

    public static PropSampleManager Instance
    {
        get { return SingleManager.Instance.getInstance<PropSampleManager>(); }
    }
}
