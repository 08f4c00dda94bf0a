/// <summary>
/// A chat message: channel (1 world, 2 guild, 3 private, 5 radio), sender, the sender's VIP exp and
/// guild job, text with [url=type|param] links, and for a private message its receiver.
/// </summary>
public class Chat
{
    public int channelType;
    public string name;
    public string uid;
    public int vip;
    public int job;
    public string content;
    public int isShow;
    public string friendReceiveUid;
    public string friendReceiveName;
    public int friendReceiveVip;
}
