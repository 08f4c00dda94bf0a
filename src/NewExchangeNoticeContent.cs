/// <summary>
/// The content of a notice whose goods come from the server: the goods' sids, "sid,sid,...".
/// </summary>
public class NewExchangeNoticeContent
{
    public int[] actives;

    public NewExchangeNoticeContent(string str)
    {
        actives = StringKit.toArrayInt(str);
    }
}
