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
}
