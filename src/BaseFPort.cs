/// <summary>
/// Base of the network ports: a request goes out through access, and its reply comes back to read
/// of the same port.
/// </summary>
public class BaseFPort
{
    public void access(ErlKVMessage message)
    {
        ConnectManager.Instance.send(message, this);
    }

    /// <summary>
    /// Handles a reply. Each port reads the replies of its own requests.
    /// </summary>
    public virtual void read(ErlKVMessage message)
    {
    }

    protected void CheckValues(ErlKVMessage message, CallBack<ErlKVMessage> callback, bool forceInvoke = false)
    {
        ErlArray arr = message.getValue("value") as ErlArray;
        // A value that is not an array is server text, shown as an alert; the callback is then
        // skipped unless forceInvoke is set.
        if (arr == null)
        {
            MessageWindow.ShowAlert((message.getValue("value") as ErlType).getValueString());
            if (!forceInvoke) return;
        }

        if (callback != null) callback(message);
    }

    protected void CheckValue(ErlKVMessage message, CallBack<ErlArray> callback, bool forceInvoke = false)
    {
        ErlArray arr = message.getValue("value") as ErlArray;
        if (arr == null)
        {
            MessageWindow.ShowAlert((message.getValue("value") as ErlType).getValueString());
            if (!forceInvoke) return;
        }

        if (callback != null) callback(arr);
    }

    protected void CheckIsOK(ErlKVMessage message, CallBack<bool> callback)
    {
        ErlType value = message.getValue("value") as ErlType;
        // Anything other than "ok" counts as failure. The callback gets false before the alert
        // shows the server text.
        bool isOk = value.getValueString() == "ok";

        if (callback != null) callback(isOk);

        if (!isOk)
        {
            MessageWindow.ShowAlert(value.getValueString());
        }
    }
}
