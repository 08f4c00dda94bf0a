using UnityEngine;

/// <summary>
/// A dialog with a text and one or two buttons. The OK button reports buttonID 1 and the OK event,
/// the cancel button buttonID 0 and the cancel event.
/// </summary>
public class MessageWindow : WindowBase
{
    public UILabel content;

    public ButtonBase buttonOk;

    public ButtonBase buttonCancel;

    private CallBackMsg callback;

    private string msgStr;

    public static string okText()
    {
        return LanguageConfigManager.Instance.getLanguage("s0040");
    }

    public static string cancelText()
    {
        return LanguageConfigManager.Instance.getLanguage("messageWindow_cancel");
    }

    public static void ShowAlert(string text)
    {
        UiManager.Instance.openDialogWindow<MessageWindow>(win => win.initWindow(1, okText(), null, text, null));
    }

    public static void ShowConfirm(string text, CallBackMsg callback)
    {
        UiManager.Instance.openDialogWindow<MessageWindow>(win => win.initWindow(2, cancelText(), okText(), text, callback));
    }

    /// <summary>
    /// Asks the player to recharge when the RMB is short; OK opens the VIP window's recharge tab.
    /// </summary>
    public static void ShowRecharge(string text)
    {
        ShowConfirm(text, msg =>
        {
            if (msg.buttonID == WindowButtonId.BUTTON_YES)
            {
                UiManager.Instance.openDialogWindow<VipWindow>(win => win.changeChild(VipWindow.TYPE2));
            }
        });
    }

    /// <summary>
    /// Asks the player to get money when the money is short.
    /// </summary>
    public static void ShowMoneyGet(string text)
    {
        ShowConfirm(text, null);
    }

    /// <summary>
    /// One button shows left as its label; two show left on the cancel button and right on OK.
    /// msgStr is handed back in the MessageHandle.
    /// </summary>
    public void initWindow(int buttonNum, string left, string right, string text, CallBackMsg callback, string msgStr = null)
    {
        this.callback = callback;
        this.msgStr = msgStr;
        content.text = text;
        buttonCancel.gameObject.SetActive(buttonNum > 1);
        if (buttonNum > 1)
        {
            buttonCancel.textLabel.text = left;
            buttonOk.textLabel.text = right;
        }
        else
        {
            buttonOk.textLabel.text = left;
        }
    }

    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        base.buttonEventBase(gameObj);
        MessageHandle msg = new MessageHandle();
        msg.msgStr = msgStr;
        if (gameObj == buttonOk.gameObject)
        {
            msg.buttonID = WindowButtonId.BUTTON_YES;
            msg.msgEvent = MessageBoxConst.yes;
        }
        else
        {
            msg.buttonID = 0;
            msg.msgEvent = msg_event.dialogCancel;
        }
        finishWindow();
        if (callback != null)
        {
            callback(msg);
        }
    }
}
