using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the windows that UiManager opens. Enabling and disabling reach DoEnable and DoDisable;
/// begin runs from Start after the open callback, and again when the window is shown after hiding.
/// </summary>
public class WindowBase : MonoBase
{
    /// <summary>
    /// True when begin runs because the window is shown again after the one above it closed.
    /// </summary>
    [HideInInspector]
    public bool isAwakeformHide;

    /// <summary>
    /// The window that was on top when this one opened.
    /// </summary>
    [HideInInspector]
    public WindowBase parentGo;

    /// <summary>
    /// For a dialog, the window under it.
    /// </summary>
    [HideInInspector]
    public WindowBase waitDestroy;

    /// <summary>
    /// Run when the window is destroyed.
    /// </summary>
    public List<EventDelegate> onDestroy = new List<EventDelegate>();

    [HideInInspector]
    public bool isDialog;

    private bool started;

    void Awake()
    {
        // The window is the father of the buttons, tabs and lists of its own prefab.
        foreach (ButtonBase button in GetComponentsInChildren<ButtonBase>(true))
        {
            if (button.fatherWindow == null) button.fatherWindow = this;
        }
        foreach (TapContentBase tap in GetComponentsInChildren<TapContentBase>(true))
        {
            if (tap.fatherWindow == null) tap.fatherWindow = this;
        }
        foreach (dynamicContent content in GetComponentsInChildren<dynamicContent>(true))
        {
            if (content.fatherWindow == null) content.fatherWindow = this;
        }
    }

    void OnEnable()
    {
        DoEnable();
    }

    void OnDisable()
    {
        DoDisable();
    }

    void Start()
    {
        started = true;
        begin();
    }

    void OnDestroy()
    {
        EventDelegate.Execute(onDestroy);
    }

    /// <summary>
    /// Shows the window again after the one above it has closed.
    /// </summary>
    public void restoreWindow()
    {
        isAwakeformHide = true;
        gameObject.SetActive(true);
        if (started) begin();
    }

    protected virtual void DoEnable()
    {
    }

    public virtual void DoDisable()
    {
    }

    protected virtual void begin()
    {
    }

    public virtual void OnNetResume()
    {
    }

    public virtual void doDestroy()
    {
    }

    public virtual void buttonEventBase(GameObject gameObj)
    {
    }

    public virtual void tapButtonEventBase(GameObject gameObj, bool enable)
    {
    }

    public void finishWindow()
    {
        UiManager.Instance.finishWindow(this);
    }
}
