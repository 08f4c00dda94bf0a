using System;

/// <summary>
/// The tournament's requests: a group's bracket, the preliminary's schedule, a player's info and a
/// match's report. Each reply goes to the callback of its kind, told apart by msg.
/// </summary>
public class DreamlandFport : BaseFPort
{
    private int group;
    private CallBack<DreamlandGroupInfo[]> groupCallback;
    private CallBack<SaiChengInfo[][]> saichengCallback;
    private CallBack<PvpOppInfo> playerCallback;
    private CallBack reportCallback;

    public void getGroupInfo(int group, CallBack<DreamlandGroupInfo[]> callback)
    {
        this.group = group;
        groupCallback = callback;
        send("get_group", "group", new ErlInt(group));
    }

    /// <summary>
    /// The schedule: one list of matches a round.
    /// </summary>
    public void getMassMatchSaicheng(CallBack<SaiChengInfo[][]> callback)
    {
        saichengCallback = callback;
        send("get_saicheng", null, null);
    }

    public void getPlayerInfo(string uid, CallBack<PvpOppInfo> callback)
    {
        playerCallback = callback;
        send("get_player", "uid", new ErlString(uid));
    }

    /// <summary>
    /// A match's report, {seed}: the battle entered for it starts from it.
    /// </summary>
    public void getReport(string uid, CallBack callback)
    {
        reportCallback = callback;
        send("get_report", "uid", new ErlString(uid));
    }

    private void send(string command, string key, ErlType value)
    {
        ErlKVMessage message = new ErlKVMessage("/yxzh/dreamland_port/" + command);
        if (key != null)
        {
            message.addValue(key, value);
        }
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        string msg = (message.getValue("msg") as ErlType).getValueString();
        CheckValue(message, value =>
        {
            if (msg == "get_group")
            {
                groupCallback(DreamlandManager.Instance.parseGroup(group, value));
            }
            else if (msg == "get_saicheng")
            {
                saichengCallback(Array.ConvertAll(value.Value, round => Array.ConvertAll((round as ErlArray).Value, match => new SaiChengInfo(match as ErlArray))));
            }
            else if (msg == "get_player")
            {
                playerCallback(new PvpOppInfo(value));
            }
            else if (msg == "get_report")
            {
                BattleManager.Instance.startBattle(FuBenIntoFPort.battleType, StringKit.toInt(value.Value[0].getValueString()));
                reportCallback();
            }
        });
    }
}
