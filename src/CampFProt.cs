/// <summary>
/// The legion hall's donation: "ok" runs the callback, another answer shows as an alert.
/// </summary>
public class CampFProt : BaseFPort
{
    private CallBack callback;

    public void Donate(int id, CallBack callback)
    {
        this.callback = callback;
        ErlKVMessage message = new ErlKVMessage("/yxzh/camp_port/donate");
        message.addValue("id", new ErlInt(id));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        CheckIsOK(message, ok =>
        {
            if (ok) callback();
        });
    }
}
