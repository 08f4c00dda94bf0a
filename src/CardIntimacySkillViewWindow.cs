/*
 * Lists the intimacy skill tiers for one card, one tier per ten levels of the configured max
 * level, adding an item under the grid for each tier shown.
 */
using UnityEngine;

public class CardIntimacySkillViewWindow : WindowBase
{
    public UIGrid grid;
    public GameObject skillItemPre;

    private CardIntimacySample sample;
    private CardIntimacy cardIntimacy;
    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }

    public void initWindow(CardIntimacy cardIntimacy, CardIntimacySample sample)
    {
        this.sample = sample;
        this.cardIntimacy = cardIntimacy;

        updateContent();
    }

    /// <summary>
    /// Tiers below the card's current tier are skipped. Level 25 gives floor(2.5) = 2, so tier 1 is
    /// skipped and tiers 2 up to MaxLevel/10 are added. Nothing is drawn unless both the card and
    /// the sample are set.
    /// </summary>
    public void updateContent()
    {
        if (cardIntimacy != null && sample != null)
        {
            int maxLevel = CardIntimacyConfigManager.Instance.MaxLevel;
            int maxSkillLevel = maxLevel / 10;
            int lv = cardIntimacy.Level;
            for (int i = 0; i < maxSkillLevel; i++)
            {
                if (Mathf.FloorToInt(lv/10f) > (i+1))
                {
                    continue;
                }
                var skillItem = NGUITools.AddChild(grid.gameObject, skillItemPre).GetComponent<IntimacySkillItem>();
                skillItem.initItem(cardIntimacy, i+1);
            }
            grid.Reposition();
        }
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        base.buttonEventBase(gameObj);
        if (gameObj.name == "close")
        {
            finishWindow();
        }
    }
}
