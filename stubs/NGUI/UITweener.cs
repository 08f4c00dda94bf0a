// Stand-in for NGUI's UITweener: the base of the tweens, moving an eased factor from 0 to 1.
using UnityEngine;

// The factor goes from 0 to 1 over duration seconds of game time; at 1 the tween switches itself off.
public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut
    }

    public Method method = Method.Linear;
    public float duration = 1f;

    // Game time since the tween (re)started.
    protected float elapsed;

    void Update()
    {
        elapsed += Time.deltaTime;
        float f = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1f;
        OnUpdate(Ease(f));
        if (f >= 1f) enabled = false;
    }

    float Ease(float f)
    {
        switch (method)
        {
            case Method.EaseIn:
                return f * f;
            case Method.EaseOut:
                return 1f - (1f - f) * (1f - f);
            case Method.EaseInOut:
                return f * f * (3f - 2f * f);
            default:
                return f;
        }
    }

    /// <summary>Applies the eased factor: 0 at the start, 1 at the end.</summary>
    protected abstract void OnUpdate(float factor);
}
