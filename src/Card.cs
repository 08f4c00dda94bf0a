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

    /// <summary>
    /// 1 power, 2 magic, 3 agile, 5 assist, 6 counter-attack.
    /// </summary>
    public int getJob()
    {
        return StringKit.toInt(CardArcheSampleManager.Instance.getColStr(sid, 1));
    }

    /// <summary>
    /// +1 god, -1 devil, 0 neither.
    /// </summary>
    public int getArcheCamp()
    {
        return StringKit.toInt(CardArcheSampleManager.Instance.getColStr(sid, 2));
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

    // Dreamland: a card as another player shows it.
    public int dressSid;
    public int evoLevel;
    public int surLevel;
    public Skin skin;

    public void setSkin(Skin skin)
    {
        this.skin = skin;
    }

    // SwordConvention: a lineup's card at its level and stars.
    public int level;
    public int starLevel;

    public void setLevel(int level)
    {
        this.level = level;
    }

    public void updateStars(int stars)
    {
        starLevel = stars;
    }
}
