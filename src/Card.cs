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

    // CardIntimacy: columns 4 (1 when awakened), 5 (the card it evolves into) and 6 (CardSample).
    public bool isAwaken()
    {
        return CardSampleManager.Instance.getColStr(sid, 4) == "1";
    }

    public int getEvolveNextSid()
    {
        return StringKit.toInt(CardSampleManager.Instance.getColStr(sid, 5));
    }

    public CardSample getRoleSampleBySid()
    {
        return CardSampleManager.Instance.getSampleBySid<CardSample>(sid);
    }
}
