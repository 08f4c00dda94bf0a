using System.Collections.Generic;

/// <summary>
/// The two teams of the god-versus-devil event, from the login (key god_vs_devil).
/// </summary>
public class GodVsDevilManagement
{
    private List<Card> team1 = new List<Card>();

    private List<Card> team2 = new List<Card>();

    public static GodVsDevilManagement Instance
    {
        get { return SingleManager.Instance.getInstance<GodVsDevilManagement>(); }
    }

    /// <summary>
    /// {{card sid, ...}, {card sid, ...}}: each team's cards by slot, 0 an empty slot.
    /// </summary>
    public void parse(ErlArray array)
    {
        team1 = CardManagerment.Instance.createCards(array.Value[0] as ErlArray);
        team2 = CardManagerment.Instance.createCards(array.Value[1] as ErlArray);
    }

    public List<Card> getTeam1()
    {
        return team1;
    }

    public List<Card> getTeam2()
    {
        return team2;
    }
}
