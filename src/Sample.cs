/// <summary>
/// One parsed config row.
/// </summary>
public class Sample
{
    public int sid;

    /// <summary>
    /// Reads a row; str is the whole row text, "sid|field|field...", so field 0 is the sid.
    /// </summary>
    public virtual void parse(int sid, string str)
    {
        this.sid = sid;
    }
}
