/// <summary>
/// 门派公会战-大长老-帮会信息数据
/// </summary>
public class BigLeaderGuildRankSample : Sample
{
    public string uid;
    public string guildName;
    public string serverName;
    public int integral;

    /**解析数据.
    *ea：数据
    **/
    public void bytesRead(ErlArray ea)
    {
        // Fields are read by position in a fixed order: uid, guild name, server name, then
        // integral. The array needs at least four elements, and the integral is parsed from its
        // string form.
        int offset = 0;
        uid = ea.Value[offset++].getValueString(); //uid字段
        guildName = ea.Value[offset++].getValueString(); // 公会名
        serverName = ea.Value[offset++].getValueString(); // 服务器名
        integral = StringKit.toInt(ea.Value[offset++].getValueString()); // 积分
    }
}
