/*
 * Shows a scratch-card notice's tickets and sends its actions through GuaGuaLeFPort. Init must run
 * first: it stores the notice and its parsed content, then calls refresh. Refresh caches the held
 * and buyable ticket counts and shows the held count. Buttons, matched by object name, scratch one
 * ticket, pick a count for scratching several or buying, open the history, or fetch the pack of
 * goods won. Each scratch, and each buy the server accepts, calls refresh again so the counts stay
 * current.
 */
using System;
using UnityEngine;

/// <summary>
/// The scratch-card screen of a notice: the tickets held, scratching one or several, buying
/// tickets, the history and the pack of goods won.
/// </summary>
public class GuaGuaLeWindow : WindowBase
{
    public UILabel held;
    public GameObject result;
    public GameObject logItemPrefab;
    public GameObject packContent;
    public GameObject goodsViewPrefab;

    private Notice notice;
    private GuaGuaLeNoticeContent info;
    private GuaGuaLeFPort fport;
    private int tickets;
    private int buyable;

    public void Init(Notice notice, GuaGuaLeNoticeContent info)
    {
        this.notice = notice;
        this.info = info;
        fport = FPortManager.Instance.getFPort<GuaGuaLeFPort>();
        refresh();
    }

    /// <summary>
    /// get_info's value is {tickets held, tickets that can still be bought}.
    /// </summary>
    private void refresh()
    {
        fport.GetInfo(notice.sid, arr =>
        {
            tickets = StringKit.toInt(arr.Value[0].getValueString());
            buyable = StringKit.toInt(arr.Value[1].getValueString());
            held.text = Language("GuaGuaLeHeld", tickets);
        });
    }

    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        // Close returns without reaching the UnlockUI at the end; every other name, matched or
        // not, ends there.
        switch (gameObj.name)
        {
            case "close":
                finishWindow();
                return;
            case "shave":
                fport.Shave(notice.sid, showWon);
                break;
            case "shaveMany":
                // The counts offered are bounded by the values cached at the last refresh: tickets
                // here, buyable in the buy case.
                pickCount(tickets, count => fport.Shave(notice.sid, count, msg =>
                {
                    UiManager.Instance.openDialogWindow<GuaGuaLeDoubleWindow>(win => win.Init(msg.getValue("value") as ErlArray, count));
                    refresh();
                }));
                break;
            case "buy":
                pickCount(buyable, count => fport.BuyLottery(notice.sid, count, ok =>
                {
                    if (ok) refresh();
                }));
                break;
            case "history":
                UiManager.Instance.openDialogWindow<GuaGuaLeLogWindow>(win => win.Init(notice.sid, info, info.PrizeList));
                break;
            case "pack":
                fport.GetPack(notice.sid, showPack);
                break;
        }
        MaskWindow.UnlockUI();
    }

    private void pickCount(int max, CallBack<int> onCount)
    {
        UiManager.Instance.openDialogWindow<GuaGuaLeBuyWindow>(win =>
        {
            win.init(max, 1, msg => onCount(msg.msgNum));
            EventDelegate.Add(win.slider.onChange, win.onSliderChange);
        });
    }

    /// <summary>
    /// get_awards' value is {tier won}: the tier's text and prizes, as in the history.
    /// </summary>
    private void showWon(ErlArray arr)
    {
        string tier = arr.Value[0].getValueString();
        // The tier text's key is GuaGuaLe30 followed by the tier, so tier 2 reads key GuaGuaLe302.
        // Its argument is the current server time in GuaGuaLe22's format.
        string desc = Language("GuaGuaLe30" + tier, TimeKit.dateToFormat(ServerTimeKit.getSecondTime(), Language("GuaGuaLe22")));
        Utils.RemoveAllChild(result.transform);
        GuaGuaLeLogItem item = NGUITools.AddChild(result, logItemPrefab).GetComponent<GuaGuaLeLogItem>();
        // The tier is also the index into PrizeList: tier 0 is the content's first tier field, the
        // one after the icon and quality.
        item.Init(desc, info.QualityID, info.LottoryIconID, info.PrizeList[StringKit.toInt(tier)], this);
        refresh();
    }

    /// <summary>
    /// get_pack's value is the goods won, each {type,sid,num}.
    /// </summary>
    private void showPack(ErlArray arr)
    {
        // Clears earlier icons first, so fetching again does not stack them.
        Utils.RemoveAllChild(packContent.transform);
        foreach (ErlType goods in arr.Value)
        {
            // Each goods term converts to ints, read as type, sid and count.
            int[] v = Array.ConvertAll((goods as ErlArray).Value, e => StringKit.toInt(e.getValueString()));
            GoodsView view = NGUITools.AddChild(packContent, goodsViewPrefab).GetComponent<GoodsView>();
            view.fatherWindow = this;
            view.init(new PrizeSample(v[0], v[1], v[2]));
        }
        packContent.GetComponent<UIGrid>().Reposition();
    }
}
