using UnityEngine;

/// <summary>
/// The client's end of the connection. Replies arrive on the network side and are handed to their
/// ports here, on the main thread, once a frame. When the connection has been lost and restored,
/// the open windows are told so they can fetch their data again.
/// </summary>
public class ConnectManager : MonoBehaviour
{
    private static ConnectManager instance;

    private int session;

    public static ConnectManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("ConnectManager").AddComponent<ConnectManager>();
                instance.session = GameServer.Session;
            }
            return instance;
        }
    }

    public void send(ErlKVMessage message, BaseFPort port)
    {
        GameServer.Send(message, port.read);
    }

    void Update()
    {
        if (session != GameServer.Session)
        {
            session = GameServer.Session;
            UiManager.Instance.OnNetResume();
        }
        GameServer.Deliver();
    }
}
