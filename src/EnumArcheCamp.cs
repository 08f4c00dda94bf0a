/// <summary>
/// A team's camp; the numbers are those of the unison skill table and of the keys zhenFaSelect0..2.
/// </summary>
public enum EnumArcheCamp
{
    ARCHE_NONE_CAMP = 0,
    ARCHE_GOD_CAMP = 1,
    ARCHE_DEVIL_CAMP = 2,
}
