using System;

/// <summary>
/// The lobby: the rooms that pass the filter, and the player's attempts, cheers, cheer points and
/// buys made today. The reply {attempts, cheers, points, buys, [room, ...]} goes to the manager first.
/// </summary>
public class TeamFBGetRoomFPort : BaseFPort
{
    private CallBack<TeamFBRoomInfo[]> callback;

    public void accessAllTeam(string room, string seat, string password, CallBack<TeamFBRoomInfo[]> callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/teamfb_port/get_rooms");
        message.addValue("room", new ErlString(room));
        message.addValue("seat", new ErlString(seat));
        message.addValue("password", new ErlString(password));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        CheckValue(message, value =>
        {
            TeamFBConfigManager manager = TeamFBConfigManager.Instance;
            manager.challengeTimes = StringKit.toInt(value.Value[0].getValueString());
            manager.cheerTimes = StringKit.toInt(value.Value[1].getValueString());
            manager.cheerPoint = StringKit.toInt(value.Value[2].getValueString());
            manager.buyed = StringKit.toInt(value.Value[3].getValueString());
            TeamFBRoomInfo[] rooms = Array.ConvertAll((value.Value[4] as ErlArray).Value, room => new TeamFBRoomInfo(room as ErlArray));
            manager.allRoom = rooms.Length > 0 ? rooms : null;
            callback(manager.allRoom);
        });
    }
}
