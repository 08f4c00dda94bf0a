/*
 * Builds one history entry: a description label and a row of scaled-down goods icons, one for each
 * prize.
 */
using UnityEngine;

public class GuaGuaLeLogItem : MonoBase
{
    public UILabel _descLabel;

    public GameObject _goodsViewPrefab;

    public GameObject _logContentRoot;

    public void Init(string desc, int lottoryQuality, int lottoryIcon, PrizeSample[] PrizeList, WindowBase window)
    {
        _descLabel.text = desc;

        for (int i = 0; i < PrizeList.Length; i++)
        {
            var go = NGUITools.AddChild(_logContentRoot, _goodsViewPrefab);
            var goodsView = go.GetComponent<GoodsView>();
            goodsView.iconTypes = -1;
            goodsView.fatherWindow = window;
            goodsView.init(PrizeList[i]);
            goodsView.transform.localScale = Vector3.one * 0.65f;

            // Prizes of type -1 take their frame from the lottery quality and their icon from the
            // lottery icon id, and a click on them shows the "GuaGuaLe5" alert instead of the
            // usual goods behaviour.
            if (PrizeList[i].type == -1)
            {
                goodsView.backGround.spriteName = QualityManagerment.qualityIDToIconSpriteName(lottoryQuality);

                ResourcesManager.Instance.LoadAssetBundleTexture("texture/icon/icon_" + lottoryIcon, goodsView.icon);

                goodsView.onClickCallback = () =>
                {
                    MessageWindow.ShowAlert(Language("GuaGuaLe5"));
                };
            }
        }

        // Setting repositionNow makes the grid lay out the icons on its next update rather than at
        // once.
        _logContentRoot.GetComponent<UIGrid>().repositionNow = true;
    }

}
