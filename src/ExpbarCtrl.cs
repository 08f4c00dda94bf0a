using UnityEngine;

/// <summary>
/// An exp bar: the slider on its object filled to now over max (full when max is 0).
/// </summary>
public class ExpbarCtrl : MonoBase
{
    public void updateValue(long now, long max)
    {
        GetComponent<UISlider>().value = max > 0 ? (float)now / max : 1f;
    }
}
