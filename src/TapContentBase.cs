using UnityEngine;

/// <summary>
/// A row of tab buttons. Choosing a tab tells the father window that the old tab is left
/// (tapButtonEventBase with false) and the new one chosen (true). The chosen tab takes no clicks.
/// </summary>
public class TapContentBase : MonoBase
{
    public ButtonBase[] tapButtonList;

    public WindowBase fatherWindow;

    private ButtonBase current;

    void Awake()
    {
        foreach (ButtonBase button in tapButtonList)
        {
            ButtonBase tab = button;
            tab.onClickEvent = gameObj => changeTapPage(tab);
        }
    }

    public void changeTapPage(ButtonBase button)
    {
        ButtonBase old = current;
        current = button;
        foreach (ButtonBase tab in tapButtonList)
        {
            tab.disableButton(tab == button);
        }
        if (old != null && old != button)
        {
            fatherWindow.tapButtonEventBase(old.gameObject, false);
        }
        fatherWindow.tapButtonEventBase(button.gameObject, true);
    }
}
