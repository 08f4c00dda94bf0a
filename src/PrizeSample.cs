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
    /// Money has its own icon; a prop's icon and quality come from the prop table.
    /// </summary>
    public string getIconPath()
    {
        return type == 1 ? "texture/prop/money" : PropSampleManager.Instance.getColStr(pSid, 2);
    }

    public int getQuality()
    {
        return type == 1 ? 1 : StringKit.toInt(PropSampleManager.Instance.getColStr(pSid, 3));
    }

    public string getPrizeName()
    {
        return type == 1 ? LanguageConfigManager.Instance.getLanguage("prize_money") : PropSampleManager.Instance.getColStr(pSid, 1);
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
