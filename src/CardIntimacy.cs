/// <summary>
/// A card's affinity: its total exp, its level in exp table 81, and the attributes it adds.
/// </summary>
public class CardIntimacy
{
    public int sid;
    public long exp;

    public CardIntimacy(int sid, long exp)
    {
        this.sid = sid;
        this.exp = exp;
    }

    public int Level
    {
        // Recomputed from exp through exp table 81 on every read and never cached, so updateExp
        // changes the level at once.
        get { return EXPSampleManager.Instance.getLevel(81, exp); }
    }

    public Card Card
    {
        get { return CardManagerment.Instance.createCard(sid); }
    }

    public bool isLevelMax()
    {
        // A level at or above the settings row's max counts as maxed, and the choose window then
        // leaves the card out of the main slot's list.
        return Level >= CardIntimacyConfigManager.Instance.MaxLevel;
    }

    public void updateExp(long exp)
    {
        this.exp = exp;
    }

    public CardBaseAttribute getIntimacyBaseAttribute()
    {
        CardBaseAttribute sum = new CardBaseAttribute();
        foreach (CardIntimacyAttrChange change in CardIntimacyConfigManager.Instance.getSample(sid).baseAttrChanges)
        {
            // Each change is valued at the current Level and passed as "type,value", so the string
            // constructor fills only the matching field and the merge sums fields.
            sum.mergeCardBaseAttr(new CardBaseAttribute(change.type + "," + change.getAttrValue(Level)), true, true, true, true);
        }
        return sum;
    }
}
