// Stand-in for NGUI's UIPanel: the area that draws its widgets; nothing is drawn, so redraws are only counted.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    /// <summary>How many times the widgets were marked for redraw.</summary>
    public int dirtyCount { get; private set; }

    public void SetDirty()
    {
        dirtyCount++;
    }
}
