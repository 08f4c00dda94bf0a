using System.Collections.Generic;

/// <summary>
/// One kind of award in a reply: what it was given for, and its prizes.
/// </summary>
public class Award
{
    public string type;
    public List<PrizeSample> prizes = new List<PrizeSample>();
}
