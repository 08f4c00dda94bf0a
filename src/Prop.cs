/// <summary>
/// A prop of the prop table.
/// </summary>
public class Prop
{
    public int sid;

    public Prop(int sid)
    {
        this.sid = sid;
    }
}
