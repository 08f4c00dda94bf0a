/*
 * Shows a picture book of formation souls in three content panels, grouped by how many fetters
 * each soul's card-fetter sample lists: 1, 2 or 3. updateContentInfo copies the manager's
 * mPictureSouls into mSouls, and every panel fill filters that list, so it has to run before
 * initUI or any tab fill. initUI clears and refills only the panels that are active. The tab
 * handler fills a panel the first time its tab is enabled, while the panel still has no children.
 */
using UnityEngine;
using System.Collections.Generic;

//图鉴
public class FormationSoulPictureWindow : WindowBase
{
    public FormationSoulPicContent mTwoContent;
    public FormationSoulPicContent mThreeContent;
    public FormationSoulPicContent mFourContent;

    public ButtonBase mBtnTwoFetters;
    public ButtonBase mBtnThreeFetters;
    public ButtonBase mBtnFourFetters;

    public List<FormationSoul> mSouls = null;

    /// <summary>
    /// When the window wakes from hidden, the panels it already built are kept and not rebuilt.
    /// UnlockUI runs in both cases.
    /// </summary>
    protected override void begin()
    {
        if (!isAwakeformHide)
        {
            updateContentInfo();
        }
        MaskWindow.UnlockUI();
    }

    public void initUI()
    {
        // A panel is touched only while active. Its old children are destroyed first, so it starts
        // empty before updateFormationSoul refills it.
        if (NGUITools.GetActive(mTwoContent))
        {
            if (mTwoContent.transform.childCount > 0)
            {
                Utils.DestoryChilds(mTwoContent.gameObject);
            }
            updateFormationSoul(mTwoContent, 1);
        }

        if (NGUITools.GetActive(mThreeContent))
        {
            if (mThreeContent.transform.childCount > 0)
            {
                Utils.DestoryChilds(mThreeContent.gameObject);
            }
            updateFormationSoul(mThreeContent, 2);
        }

        if (NGUITools.GetActive(mFourContent))
        {
            if (mFourContent.transform.childCount > 0)
            {
                Utils.DestoryChilds(mFourContent.gameObject);
            }
            updateFormationSoul(mFourContent, 3);
        }
    }

    public void updateContentInfo()
    {
        // This typed copy is the list that updateFormationSoul filters, so it must be filled
        // before initUI runs.
        mSouls = Utils.ArrayList2List<FormationSoul>(FormationSoulManagerment.Instance.mPictureSouls);

        initUI();
    }

    #region 事件
    public override void buttonEventBase(GameObject gameObj)
    {
        base.buttonEventBase(gameObj);
        if (gameObj.name.Equals("close"))
        {
            finishWindow();
        }
    }

    public override void tapButtonEventBase(GameObject gameObj, bool enable)
    {
        base.tapButtonEventBase(gameObj, enable);
        MaskWindow.UnlockUI();

        // UnlockUI runs before these checks, so the early returns below still release the mask. A
        // panel that already has children is left unchanged.
        if (gameObj.name.Equals("btnTwo") && enable)
        {
            if (mTwoContent.transform.childCount > 0)
                return;
            updateFormationSoul(mTwoContent, 1);
        }
        else if (gameObj.name.Equals("btnThree") && enable)
        {
            if (mThreeContent.transform.childCount > 0)
                return;
            updateFormationSoul(mThreeContent, 2);
        }
        else if (gameObj.name.Equals("btnFour") && enable)
        {
            if (mFourContent.transform.childCount > 0)
                return;
            updateFormationSoul(mFourContent, 3);
        }
    }
    #endregion 事件

    /// <summary>
    /// Fills all three panels without initUI's active check or child cleanup.
    /// </summary>
    private void updateFormationSoul()
    {
        updateFormationSoul(mTwoContent, 1);
        updateFormationSoul(mThreeContent, 2);
        updateFormationSoul(mFourContent, 3);
    }

    /// <summary>
    /// Keeps each soul in mSouls whose fetters sample lists exactly _fettersCount fetters. Souls
    /// with no sample are skipped. For example, a soul whose sample lists 2 fetters lands only in
    /// mThreeContent, which is passed 2. The resulting list, which may be empty, goes to the
    /// panel's init.
    /// </summary>
    private void updateFormationSoul(FormationSoulPicContent _content, int _fettersCount)
    {
        List<FormationSoul> souls = new List<FormationSoul>();

        for (int i = 0; i < mSouls.Count; i++)
        {
            FormationSoul soul = mSouls[i];
            FormationSoulFettersCardSample fettersSample = FormationSoulFettersCardConfigManager.Instance.getCardFettersSampleBySid(soul.sid);
            if (fettersSample != null && fettersSample.fetters.Length == _fettersCount)
            {
                souls.Add(soul);
            }
        }

        _content.init(souls);
    }

    #region Enable / Disable / Destroy
    protected override void DoEnable()
    {
        base.DoEnable();

        //设置背景图
        UiManager.Instance.backGroundWindow.switchBackGround("ChouJiang_BeiJing");
    }
    #endregion Enable / Disable / Destroy

}
