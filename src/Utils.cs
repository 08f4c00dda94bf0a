using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Utils
{
    /// <summary>
    /// A coroutine that waits that many seconds of game time, then calls back:
    /// StartCoroutine(Utils.DelayRun(() => { ... }, 0.5f)).
    /// </summary>
    public static IEnumerator DelayRun(CallBack callback, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Copies an untyped list into a typed one; a null list gives an empty one.
    /// </summary>
    public static List<T> ArrayList2List<T>(ArrayList list)
    {
        List<T> result = new List<T>();
        if (list == null)
        {
            return result;
        }
        foreach (object item in list)
        {
            result.Add((T)item);
        }
        return result;
    }

    /// <summary>
    /// Destroys every child of parent. They are taken off the parent at once, so children added
    /// and laid out in the same frame are not mixed with the old ones, which go at the frame's end.
    /// </summary>
    public static void RemoveAllChild(Transform parent)
    {
        if (parent == null)
        {
            return;
        }
        while (parent.childCount > 0)
        {
            Transform child = parent.GetChild(parent.childCount - 1);
            child.parent = null;
            UnityEngine.Object.Destroy(child.gameObject);
        }
    }

    public static void DestoryChilds(GameObject parent)
    {
        if (parent == null)
        {
            return;
        }
        RemoveAllChild(parent.transform);
    }
}
