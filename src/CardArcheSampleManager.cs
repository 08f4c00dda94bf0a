/// <summary>
/// The cards' jobs and camps, apart from the card rows: sid|job|camp (Resources/Config/cardArche.txt).
/// </summary>
public class CardArcheSampleManager : SampleConfigManager
{
    public CardArcheSampleManager()
    {
        readConfig("cardArche");
    }

    public static CardArcheSampleManager Instance
    {
        get { return SingleManager.Instance.getInstance<CardArcheSampleManager>(); }
    }
}
