/// <summary>
/// An equip's enchant: its affixes, null before the first enchant.
/// </summary>
public class EquipAddMagic
{
    public ModelAffix[] m_ModelAffix;

    /// <summary>
    /// The server's list of affixes; an empty list leaves none.
    /// </summary>
    public void parse(ErlArray affixes)
    {
        m_ModelAffix = null;
        if (affixes.Length > 0)
        {
            m_ModelAffix = new ModelAffix[affixes.Length];
            for (int i = 0; i < affixes.Length; i++)
            {
                m_ModelAffix[i] = new ModelAffix(affixes.Value[i] as ErlArray);
            }
        }
    }

    public string GetAffixName(int i)
    {
        return m_ModelAffix[i].affix.ToString();
    }
}
