using System.Collections.Generic;

/// <summary>
/// One of the player's formations, by its id.
/// </summary>
public class Army
{
    public int armyid;

    /// <summary>
    /// The army's cards by slot, null for an empty slot.
    /// </summary>
    public List<Card> cards = new List<Card>();

    public List<Card> getPlayersByCard()
    {
        return cards;
    }
}
