/// <summary>
/// An event of the notice window, by its row in the notice table; its times are its row's ActiveTime.
/// </summary>
public class Notice
{
    public int sid;

    public Notice(int sid)
    {
        this.sid = sid;
    }

    public NoticeSample getSample()
    {
        return NoticeSampleManager.Instance.getSampleBySid<NoticeSample>(sid);
    }

    public ActiveTime getActiveTime()
    {
        return ActiveTime.getActiveTimeByID(getSample().timeID);
    }

    /// <summary>
    /// Listed from its pre-show time until it is finished.
    /// </summary>
    public virtual bool isValid()
    {
        ActiveTime time = getActiveTime();
        return !time.getIsFinish() && ServerTimeKit.getSecondTime() >= time.getPreShowTime();
    }

    /// <summary>
    /// The start and end shown to the player.
    /// </summary>
    public virtual int[] getShowTimeLimit()
    {
        ActiveTime time = getActiveTime();
        return new int[] { time.getStartTime(), time.getEndTime() };
    }

    /// <summary>
    /// The start and end of the event itself.
    /// </summary>
    public virtual int[] getTimeLimit()
    {
        ActiveTime time = getActiveTime();
        return new int[] { time.getDetailStartTime(), time.getDetailEndTime() };
    }

    public virtual bool isInTimeLimit()
    {
        int[] limit = getTimeLimit();
        int current = ServerTimeKit.getSecondTime();
        return limit[0] <= current && current < limit[1];
    }
}
