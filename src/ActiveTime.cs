/// <summary>
/// An event's times, in server seconds, from the activeTime table: sid|preShow|start|end|detailStart|detailEnd.
/// start and end are the days shown; the detail times are when the event runs. An end of 0 never ends.
/// </summary>
public class ActiveTime : Sample
{
    private int preShowTime;
    private int startTime;
    private int endTime;
    private int detailStartTime;
    private int detailEndTime;
    private bool isFinish;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        int[] times = StringKit.toArrayInt(str, '|');
        preShowTime = times[1];
        startTime = times[2];
        endTime = times[3];
        detailStartTime = times[4];
        detailEndTime = times[5];
    }

    /// <summary>
    /// The row's times, refreshed to the server's clock.
    /// </summary>
    public static ActiveTime getActiveTimeByID(int id)
    {
        ActiveTime time = ActiveTimeSampleManager.Instance.getSampleBySid<ActiveTime>(id);
        time.doRefresh();
        return time;
    }

    /// <summary>
    /// Works out again from the server's clock whether the end has passed.
    /// </summary>
    public void doRefresh()
    {
        isFinish = endTime != 0 && ServerTimeKit.getSecondTime() >= endTime;
    }

    public bool getIsFinish()
    {
        return isFinish;
    }

    public int getPreShowTime()
    {
        return preShowTime;
    }

    public int getStartTime()
    {
        return startTime;
    }

    public int getEndTime()
    {
        return endTime;
    }

    public int getDetailStartTime()
    {
        return detailStartTime;
    }

    public int getDetailEndTime()
    {
        return detailEndTime;
    }
}
