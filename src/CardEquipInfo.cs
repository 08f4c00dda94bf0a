/// <summary>
/// A lineup card's base suit, by its suit sid.
/// </summary>
public class CardEquipInfo
{
    public int suitSid;

    public CardEquipInfo(int suitSid)
    {
        this.suitSid = suitSid;
    }
}
