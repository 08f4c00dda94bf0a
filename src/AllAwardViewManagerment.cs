using System.Collections.Generic;

/// <summary>
/// The prizes of the awards about to be shown.
/// </summary>
public class AllAwardViewManagerment
{
    private PrizeSample[] prizes;

    public static AllAwardViewManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<AllAwardViewManagerment>(); }
    }

    public PrizeSample[] exchangeAwards(Award[] awards)
    {
        List<PrizeSample> list = new List<PrizeSample>();
        if (awards != null)
        {
            foreach (Award award in awards)
            {
                list.AddRange(award.prizes);
            }
        }
        return list.ToArray();
    }

    /// <summary>
    /// The awards' prizes replace those pending.
    /// </summary>
    public void addAwards(Award[] awards)
    {
        prizes = exchangeAwards(awards);
    }

    public PrizeSample[] getAward()
    {
        return prizes ?? new PrizeSample[0];
    }

    public void setNull()
    {
        prizes = null;
    }
}
