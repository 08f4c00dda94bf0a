/// <summary>
/// The spirits' settings (formationSoulConfig.txt): row 1 the RMB price of a reset, row 2 how many
/// additional attribute rows a catalogue spirit shows for 1, 2, 3... bonds.
/// </summary>
public class FormationSoulConfigManager : SampleConfigManager
{
    public FormationSoulConfigManager()
    {
        readConfig("formationSoulConfig");
    }

    public static FormationSoulConfigManager Instance
    {
        get { return SingleManager.Instance.getInstance<FormationSoulConfigManager>(); }
    }

    public int getReturnCost()
    {
        return StringKit.toInt(getColStr(1, 1));
    }

    public int getPicAdditionCountByFettersCount(int count)
    {
        return StringKit.toInt(getColStr(2, count));
    }
}
