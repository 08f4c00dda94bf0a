/// <summary>
/// The enchant state: the equip on the tab, the amounts held (props of the cost and reroll ids) and
/// the last enchant reply.
/// </summary>
public class AddMagicManager
{
    /// <summary>
    /// "Don't remind again" on the confirm: enchanting then skips it.
    /// </summary>
    public bool noShowNotarize;

    /// <summary>
    /// The last enchant reply, {affixes, soul, jingpo}, until OnAddMagic applies it.
    /// </summary>
    public ErlArray lastAddMagic;

    Equip currentEquip;

    public static AddMagicManager Instance
    {
        get { return SingleManager.Instance.getInstance<AddMagicManager>(); }
    }

    public int GetAddMagicSoul()
    {
        return StorageManagerment.Instance.getPropNum(AddMagicConfigManager.Instance.addMagicCostId);
    }

    public int GetWashJingPo()
    {
        return StorageManagerment.Instance.getPropNum(AddMagicConfigManager.Instance.washCostId);
    }

    public bool GetCanAddMagic()
    {
        return GetAddMagicSoul() >= AddMagicConfigManager.Instance.GetAddMagicCost();
    }

    public string GetStringAtValue(ModelAffix affix)
    {
        return AddMagicConfigManager.Instance.GetValueToStirngByIndex(affix.type, affix.value);
    }

    public void ChangeCurrentEquip(Equip equip)
    {
        currentEquip = equip;
    }

    public void OnAddMagic()
    {
        apply(currentEquip, lastAddMagic);
    }

    /// <summary>
    /// A reply's {affixes, soul, jingpo}: the equip's affixes and the amounts held.
    /// </summary>
    public void apply(Equip equip, ErlArray value)
    {
        equip.addMagic.parse(value.Value[0] as ErlArray);
        StorageManagerment.Instance.props[AddMagicConfigManager.Instance.addMagicCostId] = StringKit.toInt(value.Value[1].getValueString());
        StorageManagerment.Instance.props[AddMagicConfigManager.Instance.washCostId] = StringKit.toInt(value.Value[2].getValueString());
    }
}
