using UnityEngine;

/// <summary>
/// A room as a row shows it: its mission, leader, members and whether it has a password.
/// </summary>
public class TeamFBRoomItem : MonoBase
{
    public UILabel missionLabel;
    public UILabel leaderLabel;
    public UILabel memberLabel;
    public GameObject lockObj;

    public void init(TeamFBRoomInfo room)
    {
        missionLabel.text = TeamFBConfigManager.Instance.getMissionBySid(room.missionSid).name;
        leaderLabel.text = room.leader;
        memberLabel.text = room.members.ToString();
        lockObj.SetActive(room.password);
    }
}
