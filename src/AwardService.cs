/// <summary>
/// Reads awards out of replies: each {type, items}, an item {prize type, sid, num}.
/// </summary>
public class AwardService : BaseFPort
{
    /// <summary>
    /// A reply's awards, given to the player and handed to AwardManagerment.
    /// </summary>
    public void parseAward(ErlArray array)
    {
        Award[] awards = new Award[array.Value.Length];
        for (int i = 0; i < awards.Length; i++)
        {
            ErlArray entry = array.Value[i] as ErlArray;
            awards[i] = new Award();
            awards[i].type = entry.Value[0].getValueString();
            parse(entry.Value[1] as ErlArray, awards[i], true);
        }
        AwardManagerment.Instance.addAwards(awards);
    }

    /// <summary>
    /// Adds the items to the award as prizes; with isAddStorage, money and RMB go to the player and props to the storage.
    /// </summary>
    public void parse(ErlArray items, Award award, bool isAddStorage)
    {
        foreach (ErlType item in items.Value)
        {
            ErlType[] fields = (item as ErlArray).Value;
            PrizeSample prize = new PrizeSample(StringKit.toInt(fields[0].getValueString()), StringKit.toInt(fields[1].getValueString()), StringKit.toInt(fields[2].getValueString()));
            award.prizes.Add(prize);
            if (isAddStorage && prize.type == (int)Goods.TYPE.COIN)
            {
                UserManager.Instance.self.money += prize.num;
            }
            else if (isAddStorage && prize.type == (int)Goods.TYPE.GEM)
            {
                UserManager.Instance.self.rmb += prize.num;
            }
            else if (isAddStorage)
            {
                StorageManagerment.Instance.addProp(prize.pSid, prize.num);
            }
        }
    }
}
