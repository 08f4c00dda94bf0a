/// <summary>
/// A spirit's reset (back) and lock: "ok" runs the callback, another answer shows as an alert.
/// </summary>
public class FormationSoulFPort : BaseFPort
{
    private CallBack callback;

    public void AccessBack(string uid, CallBack callback)
    {
        access(message("back", uid, callback));
    }

    /// <summary>
    /// state is the spirit's state now (Lock to unlock it, Unlock to lock it).
    /// </summary>
    public void AccessLockSoul(string uid, int state, CallBack callback)
    {
        ErlKVMessage msg = message("lock", uid, callback);
        msg.addValue("state", new ErlInt(state));
        access(msg);
    }

    ErlKVMessage message(string command, string uid, CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage msg = new ErlKVMessage("/yxzh/formation_soul_port/" + command);
        msg.addValue("uid", new ErlString(uid));
        return msg;
    }

    public override void read(ErlKVMessage message)
    {
        CheckIsOK(message, ok =>
        {
            if (ok) callback();
        });
    }
}
