/// <summary>
/// A long term; as with ErlInt, its text and its JSON are its decimal digits.
/// </summary>
public class ErlLong : ErlType
{
    public long Value;

    public ErlLong(long value)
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
