/// <summary>
/// An attribute change, "type,value".
/// </summary>
public class AttrEffect
{
    public string type;
    public int value;

    /// <summary>
    /// "attack,100#hp,50" split by '#' gives two effects.
    /// </summary>
    public static AttrEffect[] parseAttr(string str, char separator)
    {
        string[] parts = str.Split(separator);
        AttrEffect[] result = new AttrEffect[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            string[] pair = parts[i].Split(',');
            result[i] = new AttrEffect { type = pair[0], value = StringKit.toInt(pair[1]) };
        }
        return result;
    }

    /// <summary>
    /// FormationSoul: the value as shown; a rate type (named ...Per) in percent.
    /// </summary>
    public string valueToStirng()
    {
        return type.EndsWith("Per") ? value + "%" : value.ToString();
    }
}
