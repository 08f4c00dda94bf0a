/// <summary>
/// A notice's state on the server: what the player has consumed in it.
/// </summary>
public class NoticeActiveServerInfo
{
    public int sid;
    public int consumed;
}
