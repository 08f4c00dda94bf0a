using UnityEngine;

/// <summary>
/// The first scene's start: a fresh game state, the UI root and the connection, then the login.
/// </summary>
public class GameStart : MonoBase
{
    void Awake()
    {
        SingleManager.Instance.clear();
        MaskWindow.UnlockUI();
        // The UI root and the connection are made now, before anything opens or sends.
        _ = UiManager.Instance;
        _ = ConnectManager.Instance;
    }

    void Start()
    {
        FPortManager.Instance.getFPort<LoginFPort>().login(onLogin);
    }

    private void onLogin()
    {
        Debug.Log("logged in as " + UserManager.Instance.self.name);
    }
}
