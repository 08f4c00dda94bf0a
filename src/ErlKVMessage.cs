using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A request or reply: the command path and its named terms, in the order they were added.
/// </summary>
public class ErlKVMessage
{
    public string Cmd;

    private readonly List<KeyValuePair<string, ErlType>> values = new List<KeyValuePair<string, ErlType>>();

    public ErlKVMessage(string cmd)
    {
        Cmd = cmd;
    }

    public IEnumerable<KeyValuePair<string, ErlType>> Values
    {
        get { return values; }
    }

    public void addValue(string key, ErlType value)
    {
        values.RemoveAll(v => v.Key == key);
        values.Add(new KeyValuePair<string, ErlType>(key, value));
    }

    /// <summary>
    /// The term of that key, or null when the message has none.
    /// </summary>
    public object getValue(string key)
    {
        foreach (var v in values)
        {
            if (v.Key == key) return v.Value;
        }
        return null;
    }

    public string toJsonString()
    {
        return "{" + string.Join(",", values.Select(v => "\"" + v.Key + "\":" + v.Value.toJsonString())) + "}";
    }
}
