using System.Collections;
using UnityEngine;

/// <summary>
/// A placed effect: it removes itself after its life, in seconds of game time.
/// </summary>
public class EffectCtrl : MonoBase
{
    public float life;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(life);
        Destroy(gameObject);
    }
}
