/// <summary>
/// One affix of an equip, from the server's {sid, quality, value}; its kind, name and attribute
/// type come from the addMagic table.
/// </summary>
public class ModelAffix
{
    public AffixQuality m_AffixQuality;
    public string m_Attribute;
    public string type;
    public int value;
    public Affix affix;

    public ModelAffix(ErlArray term)
    {
        AddMagicAffixSample sample = AddMagicConfigManager.Instance.affixSample[StringKit.toInt(term.Value[0].getValueString())] as AddMagicAffixSample;
        m_AffixQuality = (AffixQuality)StringKit.toInt(term.Value[1].getValueString());
        value = StringKit.toInt(term.Value[2].getValueString());
        m_Attribute = sample.name;
        type = sample.effect;
        affix = sample.affixName;
    }
}
