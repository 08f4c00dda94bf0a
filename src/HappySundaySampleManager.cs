using System.Collections;

public class HappySundaySampleManager
{
    /// <summary>
    /// Every row of the happySunday table, sid to HappySundaySample.
    /// </summary>
    public Hashtable samples = SampleManager.Instance.getAllSample<HappySundaySample>("happySunday");

    public static HappySundaySampleManager Instance
    {
        get { return SingleManager.Instance.getInstance<HappySundaySampleManager>(); }
    }
}
