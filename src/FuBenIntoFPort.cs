using UnityEngine;

/// <summary>
/// Enters a mission: the server answers with the mission and level to play, or a refusal text.
/// </summary>
public class FuBenIntoFPort : BaseFPort
{
    /// <summary>
    /// The mission being played and its level, recorded when it is entered.
    /// </summary>
    public static int missionSid;

    public static int missionLevel;

    private CallBack<int, int> callback;

    public void intoFuben(int sid, int level, int armyId, CallBack<int, int> callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/fuben_port/into_fuben");
        message.addValue("sid", new ErlInt(sid));
        message.addValue("level", new ErlInt(level));
        message.addValue("army_id", new ErlInt(armyId));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        ErlArray value = message.getValue("value") as ErlArray;
        if (value == null)
        {
            UiManager.Instance.createMessageLintWindow((message.getValue("value") as ErlType).getValueString());
            return;
        }
        callback(StringKit.toInt(value.Value[0].getValueString()), StringKit.toInt(value.Value[1].getValueString()));
    }

    public static void intoMission(int sid, int level)
    {
        missionSid = sid;
        missionLevel = level;
        Application.LoadLevel(MissionSampleManager.Instance.getMissionSampleBySid(sid).scene);
    }

    // A battle of that type (0 a replay) in the battle scene; the callback fetches what it plays.
    public static int battleType;

    public static void intoBattle(int type, CallBack callback)
    {
        battleType = type;
        Application.LoadLevel("battle");
        callback();
    }
}
