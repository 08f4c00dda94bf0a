using System.Collections;

/// <summary>
/// The collected cards, from the login (key picture, [card sid...]).
/// </summary>
public class PictureManagerment
{
    public ArrayList cardList = new ArrayList();

    public static PictureManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<PictureManagerment>(); }
    }

    public void parse(ErlArray array)
    {
        foreach (ErlType sid in array.Value)
        {
            cardList.Add(CardManagerment.Instance.createCard(StringKit.toInt(sid.getValueString())));
        }
    }
}
