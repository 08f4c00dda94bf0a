/*
 * Fills the sword convention entrance panel. Init swaps in its background, loads the scroll and
 * title textures, wires the enter and shop buttons, and lays out one reward preview for each
 * display item from SwordConventionManagement. Entering waits on a server info request, while the
 * shop opens straight away as a dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class SwordConventionContent : MonoBase
{
    public GameObject _displayContent;
    public GameObject _goodsViewPrefab;
    public ButtonBase _enterButton;
    public ButtonBase _shopButton;
    public UITexture _scrollBg;
    public UITexture _title;

    void OnDisable()
    {
        // Undoes the background that Init switched in, each time the panel is hidden.
        UiManager.Instance.backGroundWindow.hideAllBackGround();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="fatherWindow"></param>
    public void Init(WindowBase fatherWindow)
    {
        UiManager.Instance.backGroundWindow.switchBackGround("swordConventionBg");
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/backGround/JuanZhouBg", _scrollBg);
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/swordConvention/title", _title);
        _enterButton.fatherWindow = fatherWindow;
        _shopButton.fatherWindow = fatherWindow;
        _enterButton.onClickEvent = new CallBack<GameObject>(ClickEnterButton);
        _shopButton.onClickEvent = new CallBack<GameObject>(ClickShopButton);

        // Clearing first keeps repeated Init calls from stacking duplicate previews.
        Utils.RemoveAllChild(_displayContent.transform);
        List<PrizeSample> displays = SwordConventionManagement.Instance.GetEntranceDisplayItems();
        for (int i = 0; i < displays.Count; i++)
        {
            GoodsView goodsView = NGUITools.AddChild(_displayContent, _goodsViewPrefab).GetComponent<GoodsView>();
            goodsView.iconTypes = 0;
            goodsView.fatherWindow = fatherWindow;
            goodsView.init(displays[i]);
            goodsView.transform.localScale = Vector3.one * 0.65f;
        }
        // Reposition runs after all children are added, so the grid lays them out together.
        _displayContent.GetComponent<UIGrid>().Reposition();
    }

    private void ClickEnterButton(GameObject gameObj)
    {
        SwordConventionManagement.Instance.ServerGetInfo(ok =>
        {
            // The window opens only when the info request reports success; on failure nothing
            // opens here.
            if (ok)
            {
                UiManager.Instance.openWindow<SwordConventionWindow>();
            }
        });
    }

    private void ClickShopButton(GameObject gameObj)
    {
        UiManager.Instance.openDialogWindow<SwordConventionShopWindow>();
    }
}
