/// <summary>
/// A card's skin: when it runs out (-1 never) and whether it is put on.
/// </summary>
public class Skin
{
    public int sid;
    public long overTime;
    public bool isPutOn;

    public Skin(int sid)
    {
        this.sid = sid;
    }
}
