using UnityEngine;

/// <summary>
/// A clickable button. A click locks the UI, then goes to onClickEvent when one is set, else to the
/// father window's buttonEventBase; the handler unlocks the UI.
/// </summary>
public class ButtonBase : MonoBase
{
    public WindowBase fatherWindow;

    public CallBack<GameObject> onClickEvent;

    public UILabel textLabel;

    public UISprite spriteBg;

    /// <summary>
    /// A disabled button takes no clicks.
    /// </summary>
    [HideInInspector]
    public bool isDisable;

    [HideInInspector]
    public string normalSprite;

    [HideInInspector]
    public string pressedSprite;

    [HideInInspector]
    public string hoverSprite;

    void OnClick()
    {
        if (isDisable)
        {
            return;
        }
        MaskWindow.LockUI();
        DoClickEvent();
    }

    public virtual void DoClickEvent()
    {
        if (onClickEvent != null)
        {
            onClickEvent(gameObject);
            return;
        }
        // A button added to a window after it opened finds its window among its parents.
        for (Transform t = transform; fatherWindow == null && t != null; t = t.parent)
        {
            fatherWindow = t.GetComponent<WindowBase>();
        }
        if (fatherWindow != null)
        {
            fatherWindow.buttonEventBase(gameObject);
        }
    }

    public void disableButton(bool disable)
    {
        isDisable = disable;
        if (spriteBg != null)
        {
            spriteBg.color = disable ? new Color(0.5f, 0.5f, 0.5f) : Color.white;
        }
    }

    public void setNormalSprite(string spriteName)
    {
        normalSprite = spriteName;
        if (spriteBg != null)
        {
            spriteBg.spriteName = spriteName;
        }
    }

    public void setPressedSprite(string spriteName)
    {
        pressedSprite = spriteName;
    }

    public void setHoverSprite(string spriteName)
    {
        hoverSprite = spriteName;
    }
}
