/// <summary>
/// An affix row of the enchant tab.
/// </summary>
public class ViewAffix : MonoBase
{
    public UILabel text_Affix;
    public UILabel text_Attribute;
    public UILabel text_NumValue;
    public UISprite sprite_Affix;
}
