using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The spirit table and its catalogue (a spirit of each row, for the picture book), and the
/// spirits placed in the formation (login key formation_soul_position: their sids).
/// </summary>
public class FormationSoulManagerment : SampleConfigManager
{
    public class Position
    {
        public int formationSoulSid;
    }

    public ArrayList mPictureSouls = new ArrayList();
    public List<Position> positionList = new List<Position>();

    public FormationSoulManagerment()
    {
        readConfig("formationSoul");
        foreach (int sid in loadRows("formationSoul").Keys)
        {
            mPictureSouls.Add(new FormationSoul(sid));
        }
    }

    public static FormationSoulManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<FormationSoulManagerment>(); }
    }

    public void parsePositions(ErlArray array)
    {
        foreach (ErlType sid in array.Value)
        {
            positionList.Add(new Position { formationSoulSid = StringKit.toInt(sid.getValueString()) });
        }
    }
}
