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

    /// <summary>
    /// The number that names its icon, the last part of the table's icon path.
    /// </summary>
    public string getIconId()
    {
        string path = PropSampleManager.Instance.getColStr(sid, 2);
        return path.Substring(path.LastIndexOf('/') + 1);
    }
}
