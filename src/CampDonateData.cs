/// <summary>
/// Today's donations to one option: its id (as text, as the server keeps it) and how many.
/// </summary>
public class CampDonateData
{
    public string ID;
    public int times;
}
