/// <summary>
/// The shown names of the attribute types that effects change (language keys attr_type).
/// </summary>
public class AttrChangeType
{
    public static string getTypeName(string type)
    {
        return LanguageConfigManager.Instance.getLanguage("attr_" + type);
    }
}
