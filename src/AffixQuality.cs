/// <summary>
/// An affix's grade, as the server sends it.
/// </summary>
public enum AffixQuality
{
    Green = 1,
    Blue,
    Purple,
    Orange
}
