/// <summary>
/// The id of the room the player is in, "-1" for none.
/// </summary>
public class TeamFBGetMyRoomFPort : BaseFPort
{
    private CallBack<string> callback;

    public void access(CallBack<string> callback)
    {
        this.callback = callback;
        access(new ErlKVMessage("/yxzh/teamfb_port/get_my_room"));
    }

    public override void read(ErlKVMessage message)
    {
        callback((message.getValue("value") as ErlType).getValueString());
    }
}
