/*
 * Fills a notice panel for the GuaGuaLe activity: it loads the title and scroll textures, shows
 * the active period and builds one award row for each prize group after the first. OnEnable and
 * OnDisable switch the shared background window. The enter button opens GuaGuaLeWindow with the
 * notice and content captured in Init, so Init must run before the button is clicked.
 */
using UnityEngine;
using System.Collections;

public class GuaGuaLeContent : MonoBase
{
    public UITexture _title;

    public UITexture _scrollBg;

    public UILabel _activeTimeLabel;

    public ButtonBase _enterButton;

    public GameObject _displayAwardsContent;

    public GameObject _awardsDisplayerPrefab;

    private GuaGuaLeNoticeContent _info;

    private Notice _notice;

    private GuaGuaLeFPort _fport;

    private void OnEnable()
    {
        //客户端会把背景图替换掉，当打开公告时需要重新更改背景图
        UiManager.Instance.backGroundWindow.switchBackGround("backGround");
        StartCoroutine(Refresh());
    }

    private IEnumerator Refresh()
    {
        // Yielding a plain value resumes on the next frame, so the panel is marked dirty once
        // after it is enabled.
        yield return 0.1f;
        _displayAwardsContent.GetComponent<UIPanel>().SetDirty();
    }

    private void OnDisable()
    {
        UiManager.Instance.backGroundWindow.hideAllBackGround(true);
    }

    public void Init(Notice notice, WindowBase fatherWindow)
    {
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/guaGuaLe/title", _title);
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/backGround/JuanZhouBg", _scrollBg);

        // The sample content must be a GuaGuaLeNoticeContent; any other type gives null here, and
        // DisplayAwards then reads through it.
        _info = notice.getSample().content as GuaGuaLeNoticeContent;
        _notice = notice;

        int[] time = notice.getTimeLimit();

        ActiveTime activeTime = notice.getActiveTime();
        string dateFormat = LanguageConfigManager.Instance.getLanguage("notice04");

        // The start and end of the active period are both formatted with the "notice04" pattern
        // and placed into the "GuaGuaLe1" text.
        _activeTimeLabel.text = Language("GuaGuaLe1", TimeKit.dateToFormat(activeTime.getStartTime(), dateFormat), TimeKit.dateToFormat(activeTime.getEndTime(), dateFormat));
        
        DisplayAwards(fatherWindow);

        _enterButton.fatherWindow = fatherWindow;
        _enterButton.onClickEvent = ClickEnterButton;

        _fport = FPortManager.Instance.getFPort<GuaGuaLeFPort>();
    }


    private void DisplayAwards(WindowBase fatherWindow)
    {
        // Entry 0 of PrizeList is skipped; with four groups, three rows are built from entries 1
        // to 3 and given display indices 0 to 2.
        for (int i = 1; i < _info.PrizeList.Length; i++)
        {
            var go = NGUITools.AddChild(_displayAwardsContent, _awardsDisplayerPrefab);
            var displayer = go.GetComponent<GuaGuaLeContentAwardsDsiplayer>();
            displayer.Init(i - 1, _info.PrizeList[i], _info.LottoryIconID, _info.QualityID, fatherWindow);
        }

        // Reposition lays out the new rows at once.
        _displayAwardsContent.GetComponent<UIGrid>().Reposition();
    }

    private void ClickEnterButton(GameObject gameObj)
    {
        UiManager.Instance.openWindow<GuaGuaLeWindow>(win =>
        {
            win.Init(_notice, _info);
        });
    }
}
