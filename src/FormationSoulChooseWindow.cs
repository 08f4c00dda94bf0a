/*
 * Lists spirits that the caller passes in and hands the chosen one back through a callback.
 * initWindow keeps the callback and the list, then builds the rows; updateView rebuilds them from
 * that same list. Picking a row calls the callback, then closes the window, and a subclass can
 * override pick.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Lists spirits, a row each named after its uid (name, level, lock sprite); picking one hands it
/// back and closes.
/// </summary>
public class FormationSoulChooseWindow : WindowBase
{
    public enum WindowTag
    {
        Add,
    }

    public UIGrid grid;
    public ButtonBase item;
    protected ArrayList souls;
    private CallBack<FormationSoul> onPick;

    public void initWindow(CallBack<FormationSoul> onPick, ArrayList souls, WindowTag tag)
    {
        this.onPick = onPick;
        this.souls = souls;
        updateView();
    }

    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }

    public void updateView()
    {
        // Clears the old rows first, so a second updateView does not double the list.
        Utils.DestoryChilds(grid.gameObject);
        foreach (FormationSoul soul in souls)
        {
            ButtonBase row = NGUITools.AddChild(grid.gameObject, item.gameObject).GetComponent<ButtonBase>();
            // A catalogue spirit has no uid, so its row gets an empty or null name.
            row.name = soul.uid;
            row.textLabel.text = soul.formationSoulSample.name + " Lv." + soul.level;
            // Lock is bit 1 of the state flags, and the sprite shows whether that bit is set.
            row.setNormalSprite(soul.checkState((int)FormationSoul.StateEnum.Lock) ? "starSoul_locked" : "starSoul_unlock");
            row.onClickEvent = go => pick(soul);
            row.gameObject.SetActive(true);
        }
        grid.Reposition();
    }

    protected virtual void pick(FormationSoul soul)
    {
        // The callback runs before finishWindow, while this window is still open.
        onPick(soul);
        finishWindow();
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        base.buttonEventBase(gameObj);
        if (gameObj.name == "close")
        {
            finishWindow();
        }
    }
}
