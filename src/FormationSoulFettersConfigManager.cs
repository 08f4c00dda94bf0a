/// <summary>
/// The bonds (formationSoulFetters.txt): sid|text|spirit sids it needs placed (,)|effects (type,value#...).
/// </summary>
public class FormationSoulFettersConfigManager : SampleConfigManager
{
    public FormationSoulFettersConfigManager()
    {
        readConfig("formationSoulFetters");
    }

    public static FormationSoulFettersConfigManager Instance
    {
        get { return SingleManager.Instance.getInstance<FormationSoulFettersConfigManager>(); }
    }
}
