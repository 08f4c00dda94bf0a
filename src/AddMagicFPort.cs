/// <summary>
/// Enchanting an equip. Each reply's value is {affixes, soul, jingpo}, or a text that is shown as an
/// alert.
/// </summary>
public class AddMagicFPort : BaseFPort
{
    private CallBack callback;
    private string uid;
    private bool isAddMagic;

    /// <summary>
    /// The equip's affixes and the amounts held, stored on the equip and the storage.
    /// </summary>
    public void GetAddMagic(string uid, CallBack callback)
    {
        send("get_info", uid, callback);
    }

    /// <summary>
    /// Enchants: the reply waits in AddMagicManager for OnAddMagic.
    /// </summary>
    public void AddMagic(string uid, CallBack callback)
    {
        send("add_magic", uid, callback);
    }

    /// <summary>
    /// Rerolls the affixes, stored as GetAddMagic stores them.
    /// </summary>
    public void Wash(string uid, CallBack callback)
    {
        send("wash", uid, callback);
    }

    private void send(string command, string uid, CallBack callback)
    {
        this.uid = uid;
        this.callback = callback;
        isAddMagic = command == "add_magic";
        ErlKVMessage message = new ErlKVMessage("/yxzh/add_magic_port/" + command);
        message.addValue("uid", new ErlString(uid));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        ErlArray value = message.getValue("value") as ErlArray;
        if (value == null)
        {
            MessageWindow.ShowAlert((message.getValue("value") as ErlType).getValueString());
            MaskWindow.UnlockUI();
            return;
        }
        if (isAddMagic)
        {
            AddMagicManager.Instance.lastAddMagic = value;
        }
        else
        {
            AddMagicManager.Instance.apply(StorageManagerment.Instance.getEquip(uid), value);
        }
        callback();
    }
}
