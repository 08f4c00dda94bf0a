/// <summary>
/// An online-time gift: a row of the online gift table.
/// </summary>
public class OnlineAward
{
    public int sid;

    private OnlineAwardSample sample;

    public OnlineAward(OnlineAwardSample sample)
    {
        this.sid = sample.sid;
        this.sample = sample;
    }

    public int getSid()
    {
        return sid;
    }

    public OnlineAwardSample getSample()
    {
        return sample;
    }
}
