/// <summary>
/// A string term: its text is raw, and its JSON is quoted, with backslashes escaped before quotes
/// so the added escapes stay single.
/// </summary>
public class ErlString : ErlType
{
    public string Value;

    public ErlString(string value)
    {
        Value = value;
    }

    public override string getValueString()
    {
        return Value;
    }

    public override string toJsonString()
    {
        return "\"" + Value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
    }
}
