/// <summary>
/// The equip table: sid|name|icon|part|quality.
/// </summary>
public class EquipSampleManager : SampleConfigManager
{
    public EquipSampleManager()
    {
        // Loads the equip rows that Equip's getters read by sid and column, such as column 2 for
        // the icon.
        readConfig("equip");
    }

    public static EquipSampleManager Instance
    {
        get { return SingleManager.Instance.getInstance<EquipSampleManager>(); }
    }
}
