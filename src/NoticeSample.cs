/// <summary>
/// A notice row: sid|name|type|timeID|content..., the content read by the notice's type.
/// </summary>
public class NoticeSample : Sample
{
    public const int TYPE_GUAGUALE = 27;
    public const int TYPE_HAPPY_SUNDAY = 19, TYPE_CONSUME_REBATE = 30, TYPE_LADDER_HEGEMONEY = 31;
    // The guessing event, its page SwordConventionContent.
    public const int TYPE_SWORD_CONVENTION = 36;

    public string name;
    public int type;
    public int timeID;
    public object content;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        // At most five fields, so everything after the fourth '|' stays whole in fields[4] and a
        // content may hold '|' itself; "1|a|27|4|x|y" gives fields[4] "x|y".
        string[] fields = str.Split(new char[] { '|' }, 5);
        name = fields[1];
        type = StringKit.toInt(fields[2]);
        timeID = StringKit.toInt(fields[3]);
        // Only types 27 and 30 build a content here; any other type sets none, so content stays as
        // it was.
        switch (type)
        {
            case TYPE_GUAGUALE:
                content = new GuaGuaLeNoticeContent(fields[4]);
                break;
            case TYPE_CONSUME_REBATE:
                content = new NewExchangeNoticeContent(fields[4]);
                break;
        }
    }
}
