/// <summary>
/// Each spirit's bonds (formationSoulFettersCard.txt): spirit sid|bond sids (,).
/// </summary>
public class FormationSoulFettersCardConfigManager : SampleConfigManager
{
    public FormationSoulFettersCardConfigManager()
    {
        // Reads one row per spirit sid, which getCardFettersSampleBySid returns parsed as
        // FormationSoulFettersCardSample.
        readConfig("formationSoulFettersCard");
    }

    public static FormationSoulFettersCardConfigManager Instance
    {
        get { return SingleManager.Instance.getInstance<FormationSoulFettersCardConfigManager>(); }
    }

    public FormationSoulFettersCardSample getCardFettersSampleBySid(int sid)
    {
        // FormationSoul.cardFetter calls this with its own sid; the row's bond sids are in
        // fetters.
        return getSampleBySid<FormationSoulFettersCardSample>(sid);
    }
}
