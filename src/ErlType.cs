/// <summary>
/// A term of the server's Erlang-style messages.
/// </summary>
public abstract class ErlType
{
    /// <summary>
    /// The term as text: a number's digits, a string's characters, or "{a,b}" / "[a,b]" for arrays.
    /// </summary>
    public abstract string getValueString();

    /// <summary>
    /// The term as JSON, for error reports.
    /// </summary>
    public abstract string toJsonString();

    public override string ToString()
    {
        return getValueString();
    }
}
