/// <summary>
/// A card (a hero): its row in the card table.
/// </summary>
public class Card
{
    public int sid;

    public Card(int sid)
    {
        this.sid = sid;
    }

    public string getName()
    {
        return CardSampleManager.Instance.getColStr(sid, 1);
    }

    public int getQualityId()
    {
        return StringKit.toInt(CardSampleManager.Instance.getColStr(sid, 2));
    }

    public string getIconPath()
    {
        return CardSampleManager.Instance.getColStr(sid, 3);
    }

    // Dreamland: a card as another player shows it.
    public int dressSid;
    public int evoLevel;
    public int surLevel;
    public Skin skin;

    public void setSkin(Skin skin)
    {
        this.skin = skin;
    }
}
