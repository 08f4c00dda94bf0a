// Stand-in for NGUI's UIGrid: places its children in cells of a fixed size, in child order.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200;
    public float cellHeight = 200;
    // Cells per row (Horizontal) or per column (Vertical); 0 puts them all on one line.
    public int maxPerLine = 0;
    public bool hideInactive = true;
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
        int i = 0;
        foreach (Transform child in transform)
        {
            if (hideInactive && !child.gameObject.activeSelf) continue;
            int inLine = maxPerLine > 0 ? i % maxPerLine : i;
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            child.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(inLine * cellWidth, -line * cellHeight, 0)
                : new Vector3(line * cellWidth, -inLine * cellHeight, 0);
            i++;
        }
    }
}
