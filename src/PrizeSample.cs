/// <summary>
/// A prize or a cost: its type (1 money, 3 prop...), the sid of the thing and how many.
/// </summary>
public class PrizeSample
{
    public int type;
    public int pSid;
    public int num;

    public PrizeSample(int type, int pSid, int num)
    {
        this.type = type;
        this.pSid = pSid;
        this.num = num;
    }
}
