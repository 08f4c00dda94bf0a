using System.Collections.Generic;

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

    /// <summary>
    /// A team's cards by slot from {card sid, ...}; null for an empty slot (sid 0).
    /// </summary>
    public List<Card> createCards(ErlArray sids)
    {
        List<Card> cards = new List<Card>();
        foreach (ErlType sid in sids.Value)
        {
            int cardSid = StringKit.toInt(sid.getValueString());
            cards.Add(cardSid == 0 ? null : createCard(cardSid));
        }
        return cards;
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

    // SwordConvention: with its surpass level only.
    public Card createCard(int sid, int surLevel)
    {
        Card card = createCard(sid);
        card.surLevel = surLevel;
        return card;
    }
}
