/// <summary>
/// Runs a chat link: a prop link names the prop, a pet link shows the pet.
/// </summary>
public class OpenWindowOnClick : MonoBase
{
    public void doSomething(string type, string param, Chat chat)
    {
        if (type == "prop")
        {
            MessageWindow.ShowAlert(new PrizeSample((int)Goods.TYPE.PROP, StringKit.toInt(param), 1).getPrizeName());
        }
        else if (type == "pet")
        {
            FPortManager.Instance.getFPort<PetInfoFPort>().getPetInfo(param, msg =>
                UiManager.Instance.openWindow<PetShowWindow>(win => win.init(msg, null)));
        }
    }
}
