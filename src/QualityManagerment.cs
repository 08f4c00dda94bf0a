/// <summary>
/// A quality id's colour, name and frame sprites.
/// </summary>
public class QualityManagerment
{
    static readonly string[] colors = { "[ffffff]", "[3cff00]", "[00c0ff]", "[d800ff]", "[ff8400]" };

    /// <summary>
    /// The colour code that tints the text after it.
    /// </summary>
    public static string getQualityColor(int qualityId)
    {
        return colors[qualityId - 1];
    }

    public static string getQualityName(int qualityId)
    {
        return LanguageConfigManager.Instance.getLanguage("quality" + qualityId);
    }

    public static string qualityIDToSkillBgName(int qualityId)
    {
        return "skillBg_" + qualityId;
    }

    public static string qualityIDToBgPatternName(int qualityId)
    {
        return "skillBgPattern_" + qualityId;
    }

    public static string qualityIDToIconSpriteName(int qualityId)
    {
        return "qualityIconBack" + qualityId;
    }
}
