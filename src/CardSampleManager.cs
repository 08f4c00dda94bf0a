/// <summary>
/// The card table: sid|name|quality|icon.
/// </summary>
public class CardSampleManager : SampleConfigManager
{
    public CardSampleManager()
    {
        // Card reads its name, quality, icon, awakening and evolution columns from this table by
        // its sid.
        readConfig("card");
    }

    public static CardSampleManager Instance
    {
        get { return SingleManager.Instance.getInstance<CardSampleManager>(); }
    }
}
