/*
 * Builds one point per lineup in the manager's Points, names each point and its buttons after the
 * lineup id, and fills their labels through ShowPoint. Later replies (a bet, new odds) change the
 * shared SwordConventionPointInfo objects and call ShowPoint again, which finds the point by its
 * "point"+id name. So points must be built before any reply is shown. The log and awards buttons
 * only read the port's replies and keep no state here.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The guessing screen: a point for each lineup of the last get_info, whose bet and report buttons
/// are named after the lineup (support1, report1); odds, log and awards come from the port.
/// </summary>
public class SwordConventionWindow : WindowBase
{
    public GameObject points;
    public GameObject pointPrefab;
    public UILabel logLabel;

    private SwordConventionFPort port
    {
        get { return FPortManager.Instance.getFPort<SwordConventionFPort>(); }
    }

    protected override void begin()
    {
        base.begin();
        // Points are built only when this flag is unset; building again would add a second child
        // of the same name for each lineup.
        if (!isAwakeformHide)
        {
            foreach (SwordConventionPointInfo info in SwordConventionManagement.Instance.Points)
            {
                GameObject point = NGUITools.AddChild(points, pointPrefab);
                point.name = "point" + info.Id;
                // Bets close once a lineup has fought.
                setButton(point, "support", info, Support, info.BatttleReportID < 0);
                // Both buttons test the same report id, so exactly one shows: -1 (no report)
                // leaves the bet button, 0 and up the report button.
                setButton(point, "report", info, Report, info.BatttleReportID >= 0);
                ShowPoint(info);
            }
            // The grid is laid out once, after all points have been added.
            points.GetComponent<UIGrid>().Reposition();
        }
        MaskWindow.UnlockUI();
    }

    private void setButton(GameObject point, string name, SwordConventionPointInfo info, CallBack<SwordConventionPointInfo> click, bool shown)
    {
        // The prefab's child is found by its plain name before the rename below, so this works
        // once per name on each point.
        GameObject button = point.transform.Find(name).gameObject;
        button.name = name + info.Id;
        button.SetActive(shown);
        // The closure holds this info object, so a click sees the rate and bet that later replies
        // wrote into it.
        button.GetComponent<ButtonBase>().onClickEvent = go => click(info);
    }

    private UILabel label(Transform point, string name)
    {
        return point.Find(name).GetComponent<UILabel>();
    }

    private void ShowPoint(SwordConventionPointInfo info)
    {
        Transform point = points.transform.Find("point" + info.Id);
        label(point, "combat").text = info.GetCombat();
        // At most two decimals: 1.5 shows as "1.5", 2 as "2".
        label(point, "rate").text = info.SupportRate.ToString("0.##", CultureInfo.InvariantCulture);
        label(point, "bet").text = info.CurrentSupportNum.ToString();
        point.Find("win").gameObject.SetActive(info.IsVictory);
        // Without cards only the labels above are filled; the card, beast and skill parts keep
        // what the prefab had.
        if (info.Cards == null)
        {
            return;
        }
        ResourcesManager.Instance.LoadAssetBundleTexture(info.MainCard.getIconPath(), point.Find("mainCard").GetComponent<UITexture>());
        label(point, "cards").text = string.Join(", ", Array.ConvertAll(info.Cards, card => Language("SwordConventionCard", card.getName(), card.level, card.starLevel)));
        label(point, "beasts").text = string.Join(", ", Array.ConvertAll(info.Beasts, beast => beast.getName() + " Lv." + beast.level));
        label(point, "skill").text = info.UnionSkill.getName() + " Lv." + info.UnionSkill.getLevel();
    }

    private SwordConventionPointInfo getPoint(ErlType id)
    {
        // Ids are compared as text; an id not in Points gives null.
        return Array.Find(SwordConventionManagement.Instance.Points, info => info.Id.ToString() == id.getValueString());
    }

    /// <summary>
    /// A bet of the currency held, from the least bet up by the least bet; start_guess answers {the
    /// lineup's new total}, and the bet leaves the currency held.
    /// </summary>
    private void Support(SwordConventionPointInfo info)
    {
        SwordConventionManagement manager = SwordConventionManagement.Instance;
        UiManager.Instance.openDialogWindow<SwordConventionSupportWindow>(win => win.Init(manager.Currency, manager.MinSupportNum, manager.CurrencyNum,
            manager.MinSupportNum, manager.MinSupportNum, num => port.Guess(info.Id, num, info.RawSupportRate, value =>
            {
                // The reply's total replaces the shown bet, and the currency held drops by num.
                info.CurrentSupportNum = StringKit.toInt(value.Value[0].getValueString());
                StorageManagerment.Instance.addProp(manager.Currency.pSid, -num);
                ShowPoint(info);
            })));
    }

    private void Report(SwordConventionPointInfo info)
    {
        // Only a good reply enters the battle, which unlocks the UI when done; a failed one
        // unlocks nothing here.
        port.GetBattleReport(info.BatttleReportID.ToString(), ok =>
        {
            if (ok)
            {
                FuBenIntoFPort.intoBattle(0, MaskWindow.UnlockUI);
            }
        });
    }

    /// <summary>
    /// get_cent answers [{lineup id, rate}...], get_history [{lineup id, bet, rate}...], get_awards
    /// [{type, sid, num}...].
    /// </summary>
    public override void buttonEventBase(GameObject gameObj)
    {
        switch (gameObj.name)
        {
            case "close":
                finishWindow();
                break;
            case "odds":
                port.GetOdds(value =>
                {
                    foreach (ErlType term in value.Value)
                    {
                        ErlType[] f = (term as ErlArray).Value;
                        // Each entry is looked up twice, first to set the raw rate and then to
                        // show it.
                        getPoint(f[0]).RawSupportRate = StringKit.toInt(f[1].getValueString());
                        ShowPoint(getPoint(f[0]));
                    }
                    MaskWindow.UnlockUI();
                });
                break;
            case "log":
                port.GetGuessLog(value =>
                {
                    logLabel.text = string.Join("\n", Array.ConvertAll(value.Value, term =>
                    {
                        ErlType[] f = (term as ErlArray).Value;
                        // The raw rate times CentRate gives the odds: 150000 gives 1.5, shown as
                        // "1.5".
                        float rate = StringKit.toInt(f[2].getValueString()) * SwordConventionManagement.Instance.CentRate;
                        return Language("SwordConventionLog", f[0].getValueString(), f[1].getValueString(), rate.ToString("0.##", CultureInfo.InvariantCulture));
                    }));
                    MaskWindow.UnlockUI();
                });
                break;
            case "awards":
                port.GetAward(value => UiManager.Instance.openDialogWindow<AllAwardViewWindow>(win => win.Initialize(Array.ConvertAll(value.Value, term =>
                {
                    ErlType[] f = (term as ErlArray).Value;
                    // The type stays text; sid and num are read as ints, bad text giving 0.
                    return new PrizeSample(f[0].getValueString(), StringKit.toInt(f[1].getValueString()), StringKit.toInt(f[2].getValueString()));
                }), null)));
                break;
        }
    }
}
