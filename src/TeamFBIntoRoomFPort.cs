/// <summary>
/// Joins a room by its id and password ("-1" for none). The reply is the room joined, which the
/// manager keeps as myRoom before the callback; server text is shown instead.
/// </summary>
public class TeamFBIntoRoomFPort : BaseFPort
{
    protected CallBack callback;

    public void access(string roomId, string password, CallBack callback)
    {
        ErlKVMessage message = new ErlKVMessage("/yxzh/teamfb_port/into_room");
        message.addValue("id", new ErlString(roomId));
        message.addValue("password", new ErlString(password));
        send(message, callback);
    }

    protected void send(ErlKVMessage message, CallBack callback)
    {
        this.callback = callback;
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        CheckValue(message, room =>
        {
            TeamFBConfigManager.Instance.myRoom = new TeamFBRoomInfo(room);
            callback();
        });
    }
}
