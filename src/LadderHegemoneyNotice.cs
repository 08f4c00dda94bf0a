/// <summary>
/// Controls when a ladder-hegemoney notice is shown and active, using the ActiveTime looked up from
/// its sample's timeID. Each method gives up once that time reports it is finished. Otherwise it
/// uses the start/end or the detail start/end bounds.
/// </summary>
public class LadderHegemoneyNotice : Notice
{
    public ActiveTime activeTime;
    public LadderHegemoneyNotice(int sid)
        : base(sid)
    {
        this.sid = sid;
    }

    public override bool isValid()
    {
        // isValid fetches a new ActiveTime by ID every time, replacing any cached one, instead of
        // refreshing it through getActiveTime.
        activeTime = ActiveTime.getActiveTimeByID(getSample().timeID);
        if (activeTime.getIsFinish())
        {
            return false;
        }

        // Before finishing, the notice is visible from the pre-show time onward.
        return ServerTimeKit.getSecondTime() >= activeTime.getPreShowTime();
    }

    public override int[] getShowTimeLimit()
    {
        activeTime = getActiveTime();
        if (activeTime.getIsFinish())
        {
            return null;
        }
        return new int[] { activeTime.getStartTime(), activeTime.getEndTime() };
    }

    public override int[] getTimeLimit()
    {
        activeTime = getActiveTime();
        if (activeTime.getIsFinish())
        {
            return null;
        }
        return new int[] { activeTime.getDetailStartTime(), activeTime.getDetailEndTime() };
    }

    public override bool isInTimeLimit()
    {
        activeTime = getActiveTime();
        if (activeTime.getIsFinish())
        {
            return false;
        }
        int current = ServerTimeKit.getSecondTime();
        // Both bounds are strict, so the exact detail start and end seconds count as outside the
        // limit.
        return activeTime.getDetailStartTime() < current && current < activeTime.getDetailEndTime();
    }

    public ActiveTime getActiveTime()
    {
        // The ActiveTime is loaded on first use and refreshed on every later call, so callers
        // always read current times.
        if (this.activeTime == null)
        {
            this.activeTime = ActiveTime.getActiveTimeByID(getSample().timeID);
        }else
        {
            activeTime.doRefresh();
        }
        return this.activeTime;
    }
}
