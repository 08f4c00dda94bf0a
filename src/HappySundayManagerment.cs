using System.Collections.Generic;

/// <summary>
/// Today's state of the happy day rows: the sids the player has done today, from the server.
/// </summary>
public class HappySundayManagerment : BaseFPort
{
    private List<int> doneSids = new List<int>();
    private CallBack callback;

    public static HappySundayManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<HappySundayManagerment>(); }
    }

    public void InitData(CallBack callback)
    {
        this.callback = callback;
        access(new ErlKVMessage("/yxzh/happy_sunday_port/get_info"));
    }

    public override void read(ErlKVMessage message)
    {
        CheckValue(message, arr =>
        {
            doneSids = new List<int>(System.Array.ConvertAll(arr.Value, v => StringKit.toInt(v.getValueString())));
            callback();
        });
    }

    public bool isDone(int sid)
    {
        return doneSids.Contains(sid);
    }
}
