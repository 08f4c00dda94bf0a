/*
 * Holds a term's items and writes them two ways: as text, inside the brackets a subclass picks, or
 * always as a JSON array.
 */
using System.Linq;

/// <summary>
/// A tuple term, {a,b}.
/// </summary>
public class ErlArray : ErlType
{
    public ErlType[] Value;

    public ErlArray(ErlType[] value)
    {
        Value = value;
    }

    public int Length
    {
        get { return Value.Length; }
    }

    protected virtual string Brackets
    {
        get { return "{}"; }
    }

    public override string getValueString()
    {
        // Brackets holds two chars, the opener and the closer, so an empty Value gives "{}", or
        // "[]" for ErlList.
        return Brackets[0] + string.Join(",", Value.Select(v => v.getValueString())) + Brackets[1];
    }

    public override string toJsonString()
    {
        return "[" + string.Join(",", Value.Select(v => v.toJsonString())) + "]";
    }
}
