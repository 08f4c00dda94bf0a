/// <summary>
/// A buff's row, whose type getType returns as stored.
/// </summary>
public class BuffSample
{
    public int type;

    public int getType()
    {
        return type;
    }
}
