/*
 * Builds the events list from the notice table's rows and swaps in a notice's page when its button
 * is clicked. begin fills the list only when the window is not woken from hiding, so the buttons
 * are not added a second time. Each row becomes a Notice subclass picked by its type, and only
 * notices whose isValid holds get a button. A click clears the page, then either adds a prefab
 * page or opens another window, and unlocks the UI.
 */
using UnityEngine;

/// <summary>
/// The events: a button for each notice valid now, with its shown time; choosing one puts its
/// page in place of the page shown.
/// </summary>
public class NoticeWindow : WindowBase
{
    public GameObject noticeList;
    public GameObject noticeButtonPrefab;
    public GameObject page;
    public GameObject guaGuaLeContentPrefab;
    public GameObject swordConventionContentPrefab;

    protected override void begin()
    {
        base.begin();
        if (!isAwakeformHide)
        {
            showList();
        }
        MaskWindow.UnlockUI();
    }

    private void showList()
    {
        // One date format serves both the start and the end labels.
        string dateFormat = Language("notice04");
        foreach (int sid in SampleConfigManager.loadRows("notice").Keys)
        {
            Notice notice = createNotice(sid);
            if (!notice.isValid())
            {
                continue;
            }
            int[] time = notice.getShowTimeLimit();
            ButtonBase button = NGUITools.AddChild(noticeList, noticeButtonPrefab).GetComponent<ButtonBase>();
            button.name = "notice" + sid;
            // An end time of 0 shows the notice03 text in place of a date.
            button.textLabel.text = Language("NoticeWindow_item", notice.getSample().name, TimeKit.dateToFormat(time[0], dateFormat),
                time[1] == 0 ? Language("notice03") : TimeKit.dateToFormat(time[1], dateFormat));
            // The lambda captures this iteration's notice, so each button opens its own notice.
            button.onClickEvent = go => showNotice(notice);
        }
        // Reposition lays out the grid once all the buttons have been added.
        noticeList.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// The notice class of the row's type.
    /// </summary>
    private static Notice createNotice(int sid)
    {
        switch (NoticeSampleManager.Instance.getSampleBySid<NoticeSample>(sid).type)
        {
            case NoticeSample.TYPE_CONSUME_REBATE:
                return new ConsumeRebateNotice(sid);
            case NoticeSample.TYPE_LADDER_HEGEMONEY:
                return new LadderHegemoneyNotice(sid);
        }
        // Types without their own class fall back to the base Notice, which works from the row's
        // ActiveTime.
        return new Notice(sid);
    }

    /// <summary>
    /// Each notice type has its page; later types add theirs here.
    /// </summary>
    private void showNotice(Notice notice)
    {
        // The previous page is cleared first, so only one notice page shows; it is emptied even
        // for the types that open a window.
        Utils.RemoveAllChild(page.transform);
        switch (notice.getSample().type)
        {
            case NoticeSample.TYPE_GUAGUALE:
                NGUITools.AddChild(page, guaGuaLeContentPrefab).GetComponent<GuaGuaLeContent>().Init(notice, this);
                break;
            case NoticeSample.TYPE_HAPPY_SUNDAY:
            case NoticeSample.TYPE_CONSUME_REBATE:
                UiManager.Instance.openWindow<HappySundayWindow>(win => win.init(notice));
                break;
            case NoticeSample.TYPE_SWORD_CONVENTION:
                NGUITools.AddChild(page, swordConventionContentPrefab).GetComponent<SwordConventionContent>().Init(this);
                break;
        }
        // A type with no case leaves the page empty but still unlocks the UI.
        MaskWindow.UnlockUI();
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        // Only the button named close acts here; every other click is ignored.
        if (gameObj.name == "close")
        {
            finishWindow();
        }
    }
}
