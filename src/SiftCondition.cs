/// <summary>
/// A list's filter: one Condition a kind, null while none is picked.
/// </summary>
public class SiftCondition
{
    public Condition[] siftConditionArr;
}
