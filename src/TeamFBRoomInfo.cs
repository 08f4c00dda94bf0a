/// <summary>
/// A room of the team dungeon, from the term {id, mission sid, leader's name, members, password (1 set)}.
/// </summary>
public class TeamFBRoomInfo
{
    public string id;
    public int missionSid;
    public string leader;
    public int members;
    public bool password;

    public TeamFBRoomInfo(ErlArray term)
    {
        id = term.Value[0].getValueString();
        missionSid = StringKit.toInt(term.Value[1].getValueString());
        leader = term.Value[2].getValueString();
        members = StringKit.toInt(term.Value[3].getValueString());
        password = term.Value[4].getValueString() == "1";
    }
}
