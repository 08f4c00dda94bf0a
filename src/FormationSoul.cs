using System.Collections.Generic;

/// <summary>
/// A formation spirit: one of the player's (from the login), another player's, or a catalogue
/// spirit made from the table alone (no uid), which the picture book and the detail show as a
/// structure.
/// </summary>
public class FormationSoul
{
    public enum StateEnum
    {
        Unlock = 0,
        Lock = 1,
    }

    public string uid;
    public int sid;
    public int level;
    public int evoLevel;
    public int state;
    public int fettersCount;
    public List<FormationSoulAdditionalAttr> _additionalAttrList = new List<FormationSoulAdditionalAttr>();

    public FormationSoul(int sid)
    {
        this.sid = sid;
    }

    /// <summary>
    /// {uid, sid, level, evolution level, state flags, activated bonds, [additional attributes]}
    /// </summary>
    public FormationSoul(ErlArray array)
    {
        ErlType[] v = array.Value;
        uid = v[0].getValueString();
        sid = StringKit.toInt(v[1].getValueString());
        level = StringKit.toInt(v[2].getValueString());
        evoLevel = StringKit.toInt(v[3].getValueString());
        state = StringKit.toInt(v[4].getValueString());
        fettersCount = StringKit.toInt(v[5].getValueString());
        foreach (ErlType attr in (v[6] as ErlArray).Value)
        {
            _additionalAttrList.Add(new FormationSoulAdditionalAttr(attr as ErlArray));
        }
    }

    public FormationSoulSample formationSoulSample
    {
        get { return FormationSoulManagerment.Instance.getSampleBySid<FormationSoulSample>(sid); }
    }

    public FormationSoulFettersCardSample cardFetter
    {
        get { return FormationSoulFettersCardConfigManager.Instance.getCardFettersSampleBySid(sid); }
    }

    public bool checkState(int flag)
    {
        return (state & flag) != 0;
    }

    public void unState(int flag)
    {
        state &= ~flag;
    }

    public void setLockState()
    {
        state |= (int)StateEnum.Lock;
    }

    public bool isCanReturn()
    {
        return level > 0 || evoLevel > 0;
    }

    public bool isMyFormationSoul()
    {
        return !isStructureSoul() && StorageManagerment.Instance.getFormationSoulByUid(uid) != null;
    }

    public bool isStructureSoul()
    {
        return string.IsNullOrEmpty(uid);
    }

    public int getQualityId()
    {
        return formationSoulSample.qualityId;
    }

    /// <summary>
    /// The five attributes of the table at its level, or at the next level (true).
    /// </summary>
    public CardBaseAttribute getFixedAttribute(bool isNextLevel)
    {
        int lv = isNextLevel ? level + 1 : level;
        CardBaseAttribute attr = new CardBaseAttribute();
        foreach (string part in formationSoulSample.attrs.Split('#'))
        {
            string[] p = part.Split(',');
            attr.mergeCardBaseAttr(new CardBaseAttribute(p[0] + "," + (StringKit.toInt(p[1]) + StringKit.toInt(p[2]) * lv)), true, true, true, true);
        }
        return attr;
    }
}
