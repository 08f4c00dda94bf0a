/*
 * Initialize adds a GoodsView to the grid for each prize and keeps onClose for the close button,
 * which finishes the window before calling it.
 */
using UnityEngine;

/// <summary>
/// The prizes just won, each drawn by a GoodsView; closing runs the caller's onClose.
/// </summary>
public class AllAwardViewWindow : WindowBase
{
    public UIGrid grid;
    public GameObject goodsViewPrefab;
    private CallBack onClose;

    public void Initialize(PrizeSample[] prizes, CallBack onClose)
    {
        this.onClose = onClose;
        foreach (PrizeSample prize in prizes)
        {
            NGUITools.AddChild(grid.gameObject, goodsViewPrefab).GetComponent<GoodsView>().init(prize);
        }
        // Lays out the views just added in grid order.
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
            // Without an onClose the close button only closes the window.
            if (onClose != null)
            {
                onClose();
            }
        }
    }
}
