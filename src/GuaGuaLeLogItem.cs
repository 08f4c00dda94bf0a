using UnityEngine;

public class GuaGuaLeLogItem : MonoBase
{
    public UILabel _descLabel;

    public GameObject _goodsViewPrefab;

    public GameObject _logContentRoot;

    /// <summary>
    /// Appends goods without clearing the root, so each item is meant to be initialised once.
    /// </summary>
    public void Init(string desc, int lottoryQuality, int lottoryIcon, PrizeSample[] PrizeList, WindowBase window)
    {
        _descLabel.text = desc;

        for (int i = 0; i < PrizeList.Length; i++)
        {
            var go = NGUITools.AddChild(_logContentRoot, _goodsViewPrefab);
            var comp = go.GetComponent<GoodsView>();
            comp.iconTypes = -1;
            comp.fatherWindow = window;
            comp.init(PrizeList[i]);
            comp.transform.localScale = Vector3.one * 0.65f;

            // Type -1 prizes use the lottery quality frame and icon, and a click shows an alert.
            if (PrizeList[i].type == -1)
            {
                comp.backGround.spriteName = QualityManagerment.qualityIDToIconSpriteName(lottoryQuality);

                ResourcesManager.Instance.LoadAssetBundleTexture("texture/icon/icon_" + lottoryIcon, comp.icon);

                comp.onClickCallback = () =>
                {
                    MessageWindow.ShowAlert(Language("GuaGuaLe5"));
                };
            }
        }

        // Lays out on the grid's next update, once all goods have been added.
        _logContentRoot.GetComponent<UIGrid>().repositionNow = true;
    }

}
