/// <summary>
/// The tournament's settings, row 1 of the "dreamland" table: sid|dream coin prop|soul ticket prop,
/// the currencies of shops 26 and 27.
/// </summary>
public class DreamlandConfigManager : SampleConfigManager
{
    public int huanjingbiSid;
    public int yuanShenJuanSid;

    public DreamlandConfigManager()
    {
        readConfig("dreamland");
        huanjingbiSid = StringKit.toInt(getColStr(1, 1));
        yuanShenJuanSid = StringKit.toInt(getColStr(1, 2));
    }

    public static DreamlandConfigManager Instance
    {
        get { return SingleManager.Instance.getInstance<DreamlandConfigManager>(); }
    }
}
