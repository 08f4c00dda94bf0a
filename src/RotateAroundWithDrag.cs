using UnityEngine;

/// <summary>
/// Turns the model it is given as the player drags over it.
/// </summary>
public class RotateAroundWithDrag : MonoBase
{
    public Transform target;
}
