/// <summary>
/// The pet table: sid|name|job|quality|max level|stars|exp sid.
/// </summary>
public class PetSampleManager : SampleConfigManager
{
    public PetSampleManager()
    {
        readConfig("pet");
    }

    public static PetSampleManager Instance
    {
        get { return SingleManager.Instance.getInstance<PetSampleManager>(); }
    }
}
