/// <summary>
/// An int term whose text and JSON are the same decimal digits, such as -5.
/// </summary>
public class ErlInt : ErlType
{
    public int Value;

    public ErlInt(int value)
    {
        Value = value;
    }

    public override string getValueString()
    {
        return Value.ToString();
    }

    public override string toJsonString()
    {
        return getValueString();
    }
}
