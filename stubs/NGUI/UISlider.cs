// Stand-in for NGUI's UISlider: a value from 0 to 1 whose change runs the onChange delegates.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
    /// <summary>The slider whose onChange is running.</summary>
    public static UISlider current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    // Public so that Instantiate copies it, as Unity's serializer copies NGUI's stored value.
    [HideInInspector]
    public float mValue;

    public float value
    {
        get { return mValue; }
        set
        {
            float clamped = Mathf.Clamp01(value);
            if (clamped == mValue) return;
            mValue = clamped;
            UISlider previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }
}
