/// <summary>
/// A chapter row: "sid|type".
/// </summary>
public class ChapterSample : Sample
{
    public int type;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        type = StringKit.toInt(str.Split('|')[1]);
    }
}
