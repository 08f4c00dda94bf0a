/// <summary>
/// A goods row of a notice from the server, {sid, need, {type, sid, num}}: the prize for consuming need.
/// </summary>
public class NoticeActiveGoods
{
    public int sid;
    public int need;
    public PrizeSample prize;

    public NoticeActiveGoods(ErlArray array)
    {
        sid = StringKit.toInt(array.Value[0].getValueString());
        need = StringKit.toInt(array.Value[1].getValueString());
        prize = new PrizeSample(array.Value[2].getValueString().Trim('{', '}'), ',');
    }
}
