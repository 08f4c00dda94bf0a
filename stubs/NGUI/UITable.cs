// Stand-in for NGUI's UITable: stacks its active children top to bottom, each as high as its widget.
using UnityEngine;

public class UITable : MonoBehaviour
{
    // Gap between two children.
    public int padding;
    public bool repositionNow;

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public void Reposition()
    {
        float y = 0;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf) continue;
            child.localPosition = new Vector3(0, y, 0);
            UIWidget widget = child.GetComponent<UIWidget>();
            y -= (widget != null ? widget.height : 0) + padding;
        }
    }
}
