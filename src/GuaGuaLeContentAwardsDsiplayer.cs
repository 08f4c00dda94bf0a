/*
 * Draws one award row: it styles the row by its index, replaces its goods icons with new ones for
 * the given prizes, and sets its index label. Index 0 gets red sprites and index 1 gets purple
 * ones; any other index keeps the sprites the prefab already has.
 */
using UnityEngine;

public class GuaGuaLeContentAwardsDsiplayer : MonoBase
{
    public UILabel _awardsIndexLabel;

    public GameObject _displayContent;

    public GameObject _goodsViewPrefab;

    public UISprite _bg;
    public UISprite _bgText;
    public UISprite[] _hua;

    public void Init(int awardsIndex, PrizeSample[] prizes, int iconID, int qualityID, WindowBase fatherWindow)
    {
        if (awardsIndex == 0)
        {
            _bg.spriteName = "redBg";
            _bgText.spriteName = "guaguaTextBg1";
            foreach (var v in _hua)
            {
                v.spriteName = "redHuawen";
            }
        }
        else if (awardsIndex == 1)
        {
            _bg.spriteName = "purpleBg";
            _bgText.spriteName = "guaguaTextBg2";
            foreach (var v in _hua)
            {
                v.spriteName = "purpleHuawen";
            }
        }

        // Old icons are removed first, so calling Init again does not stack a second set.
        Utils.RemoveAllChild(_displayContent.transform);
        for (int i = 0; i < prizes.Length; i++)
        {
            var go = NGUITools.AddChild(_displayContent, _goodsViewPrefab);
            var goodsView = go.GetComponent<GoodsView>();
            goodsView.iconTypes = -1;
            goodsView.fatherWindow = fatherWindow;
            goodsView.init(prizes[i]);
            // Icons are scaled to 65 percent of their size to fit the row.
            goodsView.transform.localScale = Vector3.one * 0.65f;

            // Prizes of type -1 take their frame and icon from qualityID and iconID, and a click
            // shows an alert instead of the usual goods behaviour.
            if (prizes[i].type == -1)
            {
                goodsView.backGround.spriteName = QualityManagerment.qualityIDToIconSpriteName(qualityID);

                ResourcesManager.Instance.LoadAssetBundleTexture("texture/icon/icon_" + iconID, goodsView.icon);

                goodsView.onClickCallback = () =>
                {
                    MessageWindow.ShowAlert(Language("GuaGuaLe5"));
                };
            }
        }

        // The label key is the index appended to "GuaGuaLe10", so index 2 reads the key
        // "GuaGuaLe102".
        _awardsIndexLabel.text = Language("GuaGuaLe10" + awardsIndex);
        _displayContent.GetComponent<UIGrid>().Reposition();
    }
}
