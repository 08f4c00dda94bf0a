/// <summary>
/// A prize or a cost: its type (1 money, 3 prop...), the sid of the thing and how many.
/// </summary>
public class PrizeSample
{
    public int type;
    public int pSid;
    public int num;

    public PrizeSample(int type, int pSid, int num)
    {
        this.type = type;
        this.pSid = pSid;
        this.num = num;
    }

    /// <summary>
    /// Reads "type,sid,num" split by the separator.
    /// </summary>
    public PrizeSample(string str, char separator)
    {
        int[] parts = StringKit.toArrayInt(str, separator);
        type = parts[0];
        pSid = parts[1];
        num = parts[2];
    }

    /// <summary>
    /// Money and RMB (type 2) have their own icons; a card's (type 5) icon and quality come from the
    /// card table, a prop's from the prop table.
    /// </summary>
    public string getIconPath()
    {
        return type == (int)Goods.TYPE.COIN ? "texture/prop/money" : type == (int)Goods.TYPE.GEM ? "texture/prop/rmb" : type == 5 ? getCard().getIconPath() : PropSampleManager.Instance.getColStr(pSid, 2);
    }

    public int getQuality()
    {
        return type == (int)Goods.TYPE.COIN || type == (int)Goods.TYPE.GEM ? 1 : type == 5 ? getCard().getQualityId() : StringKit.toInt(PropSampleManager.Instance.getColStr(pSid, 3));
    }

    public string getPrizeName()
    {
        // The legion elite value (type 75) is named by its word.
        if (type == 75) return LanguageConfigManager.Instance.getLanguage("prize_exploit");
        return type == (int)Goods.TYPE.COIN ? LanguageConfigManager.Instance.getLanguage("prize_money") : type == (int)Goods.TYPE.GEM ? LanguageConfigManager.Instance.getLanguage("prize_rmb")
            : type == 5 ? getCard().getName() : PropSampleManager.Instance.getColStr(pSid, 1);
    }

    Card getCard()
    {
        return CardManagerment.Instance.createCard(pSid);
    }

    public PrizeSample()
    {
    }

    /// <summary>
    /// The type as text, as the config writes it: ("3", sid, num).
    /// </summary>
    public PrizeSample(string type, int pSid, int num) : this(StringKit.toInt(type), pSid, num)
    {
    }
}
