using System.Linq;
using UnityEngine;

/// <summary>
/// The legion hall's donate list: a row for each donate option, and the legion elite value that
/// the donations' type-75 awards add to.
/// </summary>
public class CampLegionHallContent : MonoBase
{
    public GameObject goodsPrefab;
    public GameObject itemPrefab;
    public UIGrid grid;
    public UILabel exploitLabel;

    void Start()
    {
        foreach (CampDonateInfo info in SampleManager.Instance.getAllSample<CampDonateInfo>("campDonate").Values.Cast<CampDonateInfo>().OrderBy(info => info.id))
        {
            NGUITools.AddChild(grid.gameObject, itemPrefab).GetComponent<CampDonateItemCtrl>().Init(goodsPrefab, info, this);
        }
        grid.Reposition();
        showExploit();
    }

    /// <summary>The cost leaves the money (type 1) or the RMB (type 2); the type-75 award adds to the elite value.</summary>
    public void OnDonateSuccess(CampDonateInfo info)
    {
        if (info.cost.type == (int)Goods.TYPE.COIN) UserManager.Instance.self.money -= info.cost.num;
        else if (info.cost.type == (int)Goods.TYPE.GEM) UserManager.Instance.self.rmb -= info.cost.num;
        PrizeSample award = info.awards.FirstOrDefault(prize => prize.type == 75);
        if (award != null)
        {
            CampManagerment.Instance.exploit += award.num;
        }
        showExploit();
    }

    void showExploit()
    {
        exploitLabel.text = Language("prize_exploit") + ": " + CampManagerment.Instance.exploit;
    }
}
