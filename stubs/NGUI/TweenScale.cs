// Stand-in for NGUI's TweenScale: a tween of the object's local scale from one size to another.
using UnityEngine;

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = from + (to - from) * factor;
    }

    /// <summary>Starts the object's scale tween (adding one when it has none) from its current scale.</summary>
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = go.GetComponent<TweenScale>();
        if (tween == null) tween = go.AddComponent<TweenScale>();
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.duration = duration;
        tween.elapsed = 0;
        if (duration <= 0)
        {
            tween.OnUpdate(1f);
            tween.enabled = false;
        }
        else
        {
            tween.enabled = true;
        }
        return tween;
    }
}
