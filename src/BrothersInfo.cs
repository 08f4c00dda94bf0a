using System.Collections.Generic;

/// <summary>
/// The player's brotherhood, from get_brothers: {id, name, leader uid, deputy uid, {member uids}, chosen dungeon sid}.
/// </summary>
public class BrothersInfo
{
    public string id;
    public string name;
    public string leader;
    public string deputy;
    public List<string> members = new List<string>();
    public int fbSid;

    public void parse(ErlArray array)
    {
        id = array.Value[0].getValueString();
        name = array.Value[1].getValueString();
        leader = array.Value[2].getValueString();
        deputy = array.Value[3].getValueString();
        foreach (ErlType uid in (array.Value[4] as ErlArray).Value)
        {
            members.Add(uid.getValueString());
        }
        fbSid = StringKit.toInt(array.Value[5].getValueString());
    }
}
