using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picks a card for an inherit slot: type 1 (main) lists those below the max level, type 2
/// (source) those with exp, never the other slot's card. Each row is named after its card's sid.
/// </summary>
public class CardIntimacyInheritChooseWindow : WindowBase
{
    public UIGrid grid;
    public ButtonBase item;

    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }

    public void initWindow(int type, CardIntimacy other, List<CardIntimacy> list, CallBack<CardIntimacy> onPick)
    {
        foreach (CardIntimacy ci in list)
        {
            if ((other != null && ci.sid == other.sid) || (type == 1 ? ci.isLevelMax() : ci.exp == 0))
            {
                continue;
            }
            ButtonBase row = NGUITools.AddChild(grid.gameObject, item.gameObject).GetComponent<ButtonBase>();
            row.name = ci.sid.ToString();
            row.textLabel.text = Language("cardIntimacyCard", ci.Card.getName(), ci.Level, ci.exp);
            row.onClickEvent = go =>
            {
                onPick(ci);
                finishWindow();
            };
            row.gameObject.SetActive(true);
        }
        grid.Reposition();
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
