/// <summary>
/// Shows the transfer while the inherit request runs: "ok" closes and calls back; another text
/// closes and shows as an alert.
/// </summary>
public class CardIntimacyInheritShowWindow : WindowBase
{
    public UILabel transferLabel;

    public void initWindow(CardIntimacy main, CardIntimacy source, CallBack onDone)
    {
        transferLabel.text = Language("cardIntimacyShow", source.Card.getName(), source.exp, main.Card.getName());
        FPortManager.Instance.getFPort<CardIntimacyInheritFPort>().inherit(main.sid, source.sid, ok =>
        {
            finishWindow();
            if (ok)
            {
                onDone();
            }
        });
    }
}
