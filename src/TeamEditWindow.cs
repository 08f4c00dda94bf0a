using UnityEngine;

/// <summary>
/// The team that goes into the team dungeon: the player's army, a card icon each.
/// </summary>
public class TeamEditWindow : WindowBase
{
    public UIGrid grid;
    public GameObject goodsViewPrefab;

    protected override void begin()
    {
        base.begin();
        foreach (Card card in ArmyManager.Instance.getArmy().getPlayersByCard())
        {
            if (card != null)
            {
                NGUITools.AddChild(grid.gameObject, goodsViewPrefab).GetComponent<GoodsView>().init(card);
            }
        }
        grid.Reposition();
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
