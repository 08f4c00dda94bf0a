using System.Collections.Generic;

/// <summary>
/// The player's camp, from the login: today's donations and the legion elite value.
/// </summary>
public class CampManagerment
{
    public List<CampDonateData> DonateData = new List<CampDonateData>();
    public int exploit;

    public static CampManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<CampManagerment>(); }
    }

    /// <summary>
    /// The login's donations, [{id, times}...].
    /// </summary>
    public void parseDonate(ErlArray array)
    {
        foreach (ErlType item in array.Value)
        {
            ErlArray pair = (ErlArray)item;
            DonateData.Add(new CampDonateData { ID = pair.Value[0].getValueString(), times = StringKit.toInt(pair.Value[1].getValueString()) });
        }
    }
}
