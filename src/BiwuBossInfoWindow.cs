using UnityEngine;

/// <summary>
/// A boss's team, a card icon each.
/// </summary>
public class BiwuBossInfoWindow : WindowBase
{
    public UIGrid grid;
    public GameObject goodsViewPrefab;

    /// <summary>
    /// Only the team is drawn: the other arguments (a fight button's flag, texts and callbacks) are
    /// for callers that offer a fight, and the team dungeon's bosses offer none.
    /// </summary>
    public void initWindow(Card[] team, bool canFight, string title, CallBack onFight, CallBack onClose, string tip, object data)
    {
        foreach (Card card in team)
        {
            NGUITools.AddChild(grid.gameObject, goodsViewPrefab).GetComponent<GoodsView>().init(card);
        }
        grid.Reposition();
    }

    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        if (gameObj.name == "close")
        {
            finishWindow();
        }
    }
}
