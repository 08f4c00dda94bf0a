/// <summary>
/// An exchange of the exchange table, with what is left of its times.
/// </summary>
public class Exchange
{
    public int sid;

    public Exchange(int sid)
    {
        this.sid = sid;
    }

    public ExchangeSample getExchangeSample()
    {
        return ExchangeManagerment.Instance.getSampleBySid<ExchangeSample>(sid);
    }

    /// <summary>
    /// The times less those used; without a limit (times 0), as many as an int holds.
    /// </summary>
    public int getLastNum()
    {
        int times = getExchangeSample().Times;
        return times == 0 ? int.MaxValue : times - ExchangeManagerment.Instance.getUsed(sid);
    }
}
