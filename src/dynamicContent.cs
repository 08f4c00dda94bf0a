using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scrolling list whose rows are made by initButton and filled by updateItem. Rows stand one
/// under another, itemHeight apart; the list scrolls by moving its own y.
/// </summary>
public class dynamicContent : MonoBase
{
    public WindowBase fatherWindow;

    public float itemHeight = 100;

    [HideInInspector]
    public List<GameObject> nodeList = new List<GameObject>();

    private float originY;

    void Awake()
    {
        originY = transform.localPosition.y;
    }

    /// <summary>
    /// Shows count rows, scrolled so that row start is at the top. Rows made earlier are refilled.
    /// </summary>
    public void reLoad(int count, int start = 0)
    {
        while (nodeList.Count > count)
        {
            Destroy(nodeList[nodeList.Count - 1]);
            nodeList.RemoveAt(nodeList.Count - 1);
        }
        while (nodeList.Count < count)
        {
            nodeList.Add(null);
        }
        for (int i = 0; i < count; i++)
        {
            initButton(i);
            nodeList[i].transform.localPosition = new Vector3(0, -i * itemHeight, 0);
            updateItem(nodeList[i], i);
        }
        jumpToPos(originY + start * itemHeight);
    }

    public void jumpToPos(float y)
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(pos.x, y, pos.z);
    }

    public void cleanAll()
    {
        foreach (GameObject node in nodeList)
        {
            Destroy(node);
        }
        nodeList.Clear();
        jumpToPos(originY);
    }

    public virtual void initButton(int i)
    {
    }

    public virtual void updateItem(GameObject item, int index)
    {
    }
}
