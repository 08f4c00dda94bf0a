// Stand-in for NGUI's UICamera: where the last click hit, and the sending of events such as OnClick.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static RaycastHit lastHit;

    /// <summary>Sends the event to the components of an active object; a component without it is skipped.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
