/// <summary>
/// An affix's kind; its name is the affix's sprite.
/// </summary>
public enum Affix
{
    Attack = 1,
    Defense,
    Crit,
    Fire,
    Hit
}
