using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens and closes the windows, on the UI root. A window opened with openWindow hides the window
/// under it; a dialog opens over the top without hiding it.
/// </summary>
public class UiManager : MonoBehaviour
{
    private static UiManager instance;

    /// <summary>
    /// The open windows, bottom first.
    /// </summary>
    public List<WindowBase> windows = new List<WindowBase>();

    public BackGroundWindow backGroundWindow;

    public MessageLineWindow messageLineWindow;

    /// <summary>
    /// Parent of the models drawn into textures.
    /// </summary>
    public GameObject RenderViewRoot;

    public CameraClearFlags cameraClearFlags = CameraClearFlags.Skybox;

    public static UiManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("UIRoot").AddComponent<UiManager>();
            }
            return instance;
        }
    }

    void Awake()
    {
        RenderViewRoot = new GameObject("RenderViewRoot");
        GameObject background = NGUITools.AddChild(gameObject, Resources.Load("UI/BackGroundWindow") as GameObject);
        backGroundWindow = background.GetComponent<BackGroundWindow>();
    }

    public T openWindow<T>(CallBack<T> callback = null) where T : WindowBase
    {
        return open(callback, false);
    }

    public T openDialogWindow<T>(CallBack<T> callback = null) where T : WindowBase
    {
        return open(callback, true);
    }

    private T open<T>(CallBack<T> callback, bool dialog) where T : WindowBase
    {
        WindowBase top = windows.Count > 0 ? windows[windows.Count - 1] : null;
        WindowBase main = getMainWindow();
        GameObject go = NGUITools.AddChild(gameObject, Resources.Load("UI/" + typeof(T).Name) as GameObject);
        T win = go.GetComponent<T>();
        win.isDialog = dialog;
        win.parentGo = top;
        if (dialog)
        {
            win.waitDestroy = top;
        }
        else if (main != null)
        {
            main.gameObject.SetActive(false);
        }
        windows.Add(win);
        if (callback != null)
        {
            callback(win);
        }
        return win;
    }

    /// <summary>
    /// The top window that is not a dialog.
    /// </summary>
    private WindowBase getMainWindow()
    {
        for (int i = windows.Count - 1; i >= 0; i--)
        {
            if (!windows[i].isDialog) return windows[i];
        }
        return null;
    }

    /// <summary>
    /// Destroys the window, shows the one it hid again and unlocks the UI.
    /// </summary>
    public void finishWindow(WindowBase win)
    {
        if (!windows.Remove(win))
        {
            return;
        }
        win.doDestroy();
        Destroy(win.gameObject);
        WindowBase main = getMainWindow();
        if (!win.isDialog && main != null && !main.gameObject.activeSelf)
        {
            main.restoreWindow();
        }
        MaskWindow.UnlockUI();
    }

    /// <summary>
    /// The open window of that type, or null.
    /// </summary>
    public T getWindow<T>() where T : WindowBase
    {
        for (int i = windows.Count - 1; i >= 0; i--)
        {
            if (windows[i] is T) return (T)windows[i];
        }
        return null;
    }

    public bool isWindowShowByName(string name)
    {
        return windows.Exists(w => w.name == name && w.gameObject.activeInHierarchy);
    }

    /// <summary>
    /// After the connection came back, each open window fetches what it shows again.
    /// </summary>
    public void OnNetResume()
    {
        foreach (WindowBase win in windows.ToArray())
        {
            win.OnNetResume();
        }
    }

    /// <summary>
    /// Shows a line of text at the top of the screen. Unless unlock is set, the UI stays locked:
    /// neither showing the line nor its going unlocks it.
    /// </summary>
    public void createMessageLintWindow(string text, bool unlock = false)
    {
        if (messageLineWindow != null && windows.Contains(messageLineWindow))
        {
            messageLineWindow.unlockUI = unlock;
            messageLineWindow.Initialize(text);
            return;
        }
        openDialogWindow<MessageLineWindow>(win =>
        {
            win.unlockUI = unlock;
            win.Initialize(text);
        });
    }

    public void createMessageWindowByTwoButton(string text, CallBackMsg callback)
    {
        openDialogWindow<MessageWindow>(win =>
        {
            win.initWindow(2, MessageWindow.cancelText(), MessageWindow.okText(), text, callback);
        });
    }

    public void changeCameraClearFlags(CameraClearFlags flags)
    {
        cameraClearFlags = flags;
    }
}
