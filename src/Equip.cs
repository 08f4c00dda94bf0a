/// <summary>
/// An equip: its row in the equip table.
/// </summary>
public class Equip
{
    public string uid;
    public int sid;

    /// <summary>
    /// Reads {uid, sid}.
    /// </summary>
    public Equip(ErlArray term)
    {
        uid = term.Value[0].getValueString();
        sid = StringKit.toInt(term.Value[1].getValueString());
    }

    public string getIconPath()
    {
        return EquipSampleManager.Instance.getColStr(sid, 2);
    }

    public int getPartId()
    {
        return StringKit.toInt(EquipSampleManager.Instance.getColStr(sid, 3));
    }

    public int getQualityId()
    {
        return StringKit.toInt(EquipSampleManager.Instance.getColStr(sid, 4));
    }

    /// <summary>
    /// The enchant's affixes, filled by the enchant port.
    /// </summary>
    public EquipAddMagic addMagic = new EquipAddMagic();

    public string getName()
    {
        return EquipSampleManager.Instance.getColStr(sid, 1);
    }

    /// <summary>
    /// The job that wears it (column 5).
    /// </summary>
    public int getJob()
    {
        return StringKit.toInt(EquipSampleManager.Instance.getColStr(sid, 5));
    }
}
