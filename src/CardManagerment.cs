public class CardManagerment
{
    public static CardManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<CardManagerment>(); }
    }

    public Card createCard(int sid)
    {
        return new Card(sid);
    }

    // Dreamland: with its dress, evolution and surpass levels.
    public Card createCard(int sid, int dressSid, int evoLevel, int surLevel)
    {
        Card card = createCard(sid);
        card.dressSid = dressSid;
        card.evoLevel = evoLevel;
        card.surLevel = surLevel;
        return card;
    }
}
