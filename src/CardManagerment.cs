public class CardManagerment
{
    public static CardManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<CardManagerment>(); }
    }

    public Card createCard(int sid)
    {
        return new Card(sid);
    }
}
