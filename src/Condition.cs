using System.Collections.Generic;

/// <summary>
/// One kind of filter (its type, e.g. 15 rooms, 16 seats, 17 password) and the values picked.
/// </summary>
public class Condition
{
    public int type;
    public List<int> conditions = new List<int>();

    public Condition(int type)
    {
        this.type = type;
    }

    public void addCondition(int value)
    {
        if (!conditions.Contains(value))
        {
            conditions.Add(value);
        }
    }
}
