using System.Collections.Generic;

/// <summary>
/// The notices' server states by notice sid, and the goods the server sent, by goods sid.
/// </summary>
public class NoticeActiveManagerment
{
    private Dictionary<int, NoticeActiveServerInfo> infos = new Dictionary<int, NoticeActiveServerInfo>();
    private Dictionary<int, NoticeActiveGoods> goods = new Dictionary<int, NoticeActiveGoods>();

    public static NoticeActiveManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<NoticeActiveManagerment>(); }
    }

    public void parse(int sid, ErlArray array)
    {
        NoticeActiveServerInfo info = new NoticeActiveServerInfo();
        info.sid = sid;
        info.consumed = StringKit.toInt(array.Value[0].getValueString());
        infos[sid] = info;
        foreach (ErlType item in (array.Value[1] as ErlArray).Value)
        {
            NoticeActiveGoods one = new NoticeActiveGoods(item as ErlArray);
            goods[one.sid] = one;
        }
    }

    public NoticeActiveServerInfo getActiveInfoBySid(int sid)
    {
        NoticeActiveServerInfo info;
        infos.TryGetValue(sid, out info);
        return info;
    }

    /// <summary>
    /// The goods of these sids that the server has sent, in the given order.
    /// </summary>
    public List<NoticeActiveGoods> getGoodsList(int[] actives)
    {
        List<NoticeActiveGoods> list = new List<NoticeActiveGoods>();
        foreach (int sid in actives)
        {
            if (goods.ContainsKey(sid))
            {
                list.Add(goods[sid]);
            }
        }
        return list;
    }
}
