/// <summary>
/// A player's profile, as the server gives it.
/// </summary>
public class FriendInfo
{
    public string uid;

    public string name;

    public int level;

    public int vip;

    public string headIcon;

    /// <summary>
    /// Reads {uid, name, level, vip, head icon}.
    /// </summary>
    public void parseArray(ErlArray array)
    {
        uid = array.Value[0].getValueString();
        name = array.Value[1].getValueString();
        level = StringKit.toInt(array.Value[2].getValueString());
        vip = StringKit.toInt(array.Value[3].getValueString());
        headIcon = array.Value[4].getValueString();
    }
}
