/// <summary>
/// The sort conditions of each list, the "sortCondition" table: key|conditions in turn (see SortManagerment).
/// </summary>
public class SortConditionManagerment : SampleConfigManager
{
    public SortConditionManagerment()
    {
        readConfig("sortCondition");
    }

    public static SortConditionManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<SortConditionManagerment>(); }
    }

    public int[] getConditionsByKey(int key)
    {
        return StringKit.toArrayInt(getColStr(key, 1));
    }
}
