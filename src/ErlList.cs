/// <summary>
/// A list term, [a,b].
/// </summary>
public class ErlList : ErlArray
{
    public ErlList(ErlType[] value) : base(value)
    {
    }

    protected override string Brackets
    {
        get { return "[]"; }
    }
}
