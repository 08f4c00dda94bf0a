/*
 * Four shared Unity colours for the ADDMAGIC names, given as RGB in 0 to 1 with alpha left at 1.
 */
using UnityEngine;

public static class Colors
{
    public static readonly Color ADDMAGIC_GREEN = new Color(0.2f, 0.65f, 0.05f);
    public static readonly Color ADDMAGIC_BLUE = new Color(0f, 0.75f, 1f);
    public static readonly Color ADDMAGIC_PURPLE = new Color(0.85f, 0f, 1f);
    public static readonly Color ADDMAGIC_ORANGE = new Color(1f, 0.52f, 0f);
}
