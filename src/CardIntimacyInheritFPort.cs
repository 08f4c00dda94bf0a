/// <summary>
/// Moves the source card's affinity to the main card. "ok" spends the inherit cost; the callback
/// gets whether it went through, and another text shows as an alert.
/// </summary>
public class CardIntimacyInheritFPort : BaseFPort
{
    private CallBack<bool> callback;

    public void inherit(int mainSid, int sourceSid, CallBack<bool> callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/card_intimacy_port/inherit");
        message.addValue("main", new ErlInt(mainSid));
        message.addValue("source", new ErlInt(sourceSid));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        CheckIsOK(message, ok =>
        {
            if (ok)
            {
                UserManager.Instance.self.rmb -= CardIntimacyConfigManager.Instance.InheritCost;
            }
            callback(ok);
        });
    }
}
