/// <summary>
/// Quick join: the server puts the player into a room of the mission; the reply is read as a join's.
/// </summary>
public class TeamFBFastInfoFPort : TeamFBIntoRoomFPort
{
    public void access(int missionSid, CallBack callback)
    {
        ErlKVMessage message = new ErlKVMessage("/yxzh/teamfb_port/fast_join");
        message.addValue("sid", new ErlInt(missionSid));
        send(message, callback);
    }
}
