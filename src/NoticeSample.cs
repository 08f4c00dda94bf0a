/// <summary>
/// A notice row: sid|name|type|timeID|content..., the content read by the notice's type.
/// </summary>
public class NoticeSample : Sample
{
    public const int TYPE_GUAGUALE = 27;

    public string name;
    public int type;
    public int timeID;
    public object content;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        string[] fields = str.Split(new char[] { '|' }, 5);
        name = fields[1];
        type = StringKit.toInt(fields[2]);
        timeID = StringKit.toInt(fields[3]);
        switch (type)
        {
            case TYPE_GUAGUALE:
                content = new GuaGuaLeNoticeContent(fields[4]);
                break;
        }
    }
}
