/*
 * Drives the screen where one card intimacy in slot A absorbs another in slot B. Both slots are
 * filled through a chooser dialog that reports back through refreshRoleView, and roleType records
 * which slot asked. Slot B can only be filled once A is set, and clearing A also clears B. The
 * inherit button checks both slots and the currency held against the configured cost, and may ask
 * for confirmation. It then opens a result dialog whose completion refreshes data from the server
 * and plays a two-stage effect that empties B and reloads A.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardIntimacyInhertWindow : WindowBase
{
    public CardIntimacyInheritRoleView roleViewA;
    public CardIntimacyInheritRoleView roleViewB;
    public ButtonBase buttonRoleA;
    public ButtonBase buttonRoleB;
    public UITexture textureBgs;
    public UILabel moneyHoldlabel;
    public UILabel moneyCostLabel;
    public Transform effectPointA;
    public Transform effectPointB;
    public GameObject superMask;

    /// <summary>
    /// Slot the open chooser will fill: 1 for A, 2 for B. choiceCardA and choiceCardB set it just
    /// before opening the chooser, and refreshRoleView reads it.
    /// </summary>
    private int roleType = 1;
    /// <summary>
    /// Refreshed in updateCostContent; goInhert compares held currency against this value, so it
    /// only holds the configured cost once updateContent has run.
    /// </summary>
    private int cost;

    private Vector3 roleAVector3 = new Vector3(1500f, 1500f, 0f);
    private Vector3 roleBVector3 = new Vector3(3000f, 3000f, 0f);

    /// <summary>
    /// Invoked at most once from the close button, which clears it afterwards.
    /// </summary>
    private CallBack closeCallBack;
    private CardIntimacy cardIntimacyA;
    private CardIntimacy cardIntimacyB;

    protected override void DoEnable()
    {
        base.DoEnable();
        UiManager.Instance.backGroundWindow.switchBackGround("ChouJiang_BeiJing");
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/normal/intensifyBg", textureBgs);
    }

    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }
    public override void OnNetResume()
    {
        base.OnNetResume();
    }

    /// <summary>
    /// Prefills slot A with the given card unless that card is already at max level, in which case
    /// A starts empty; slot B is not touched here.
    /// </summary>
    public void initWindow(CardIntimacy cardIntimacy, CallBack closeCallBack)
    {
        //可强化卡牌A = 选中的卡牌
        if (!cardIntimacy.isLevelMax())
        {
            cardIntimacyA = cardIntimacy;
        }

        this.closeCallBack = closeCallBack;

        updateContent();
    }

    public void updateContent()
    {
        initRoleA();
        initRoleB();
        updateCostContent();
    }

    private void updateCostContent()
    {
        moneyHoldlabel.text = UserManager.Instance.self.getRMB().ToString();
        cost = CardIntimacyConfigManager.Instance.InheritCost;
        moneyCostLabel.text = cost.ToString();
    }

    /// <summary>
    /// When the slot holds a card, shows the role view and hides the empty-slot sprite; when it is
    /// empty, does the reverse. initRoleB mirrors this for slot B.
    /// </summary>
    private void initRoleA()
    {
        if (cardIntimacyA != null)
        {
            roleViewA.initRenderView(cardIntimacyA, roleAVector3, this);
            roleViewA.gameObject.SetActive(true);
            buttonRoleA.spriteBg.gameObject.SetActive(false);
        }
        else
        {
            buttonRoleA.spriteBg.gameObject.SetActive(true);
            roleViewA.gameObject.SetActive(false);
        }
    }

    private void initRoleB()
    {
        if (cardIntimacyB != null)
        {
            roleViewB.initRenderView(cardIntimacyB, roleBVector3, this);
            roleViewB.gameObject.SetActive(true);
            buttonRoleB.spriteBg.gameObject.SetActive(false);
        }
        else
        {
            buttonRoleB.spriteBg.gameObject.SetActive(true);
            roleViewB.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Checks run in the order B, A, then currency, so with both slots empty the player sees the B
    /// message first.
    /// </summary>
    private void goInhert()
    {
        if (cardIntimacyB == null)
        {
            MessageWindow.ShowAlert(Language("cardIntimacy16"));
            return;
        }

        if (cardIntimacyA == null)
        {
            MessageWindow.ShowAlert(Language("cardIntimacy17"));
            return;
        }
        if (UserManager.Instance.self.getRMB() < cost)
        {
            MessageWindow.ShowRecharge(Language("cardIntimacy21"));
            return;
        }
        // Deferred so it can run either directly or after confirmation. The chain is result
        // dialog, then a server info refresh through the port, then playEffect, so the effect
        // shows refreshed data.
        CallBack callback = () =>
        {
            UiManager.Instance.openDialogWindow<CardIntimacyInheritShowWindow>((win) =>
            {
                win.initWindow(cardIntimacyA, cardIntimacyB, () =>
                {
                    CardIntimacyGetInfoFPort port = FPortManager.Instance.getFPort<CardIntimacyGetInfoFPort>();
                    port.getInfo(() =>
                    {
                        playEffect(true);
                    });
                });
            });
        };
        // Combined exp above getMaxExp(81), the same limit CardIntimacyManager clamps stored exp
        // to, needs confirmation first. Each '~' in the text becomes a line break, and only button
        // 1 proceeds.
        if (cardIntimacyA.exp + cardIntimacyB.exp > EXPSampleManager.Instance.getMaxExp(81))
        {
            MessageWindow.ShowConfirm(Language("cardIntimacy35").Replace('~', '\n'), (msg) =>
            {
                if (msg.buttonID == 1)
                {
                    callback();
                }
            });
        }
        else
        {
            callback();
        }
    }

    /// <summary>
    /// Toggles slot A. When empty, it opens the chooser and passes B as the other card. When
    /// filled, it clears A and also B, since B may only be set while A is.
    /// </summary>
    private void choiceCardA()
    {
        if (cardIntimacyA == null)
        {
            roleType = 1;
            openChooswWin(1, cardIntimacyB);
        }
        else
        {
            cardIntimacyA = null;
            buttonRoleA.spriteBg.gameObject.SetActive(true);
            buttonRoleA.spriteBg.alpha = 1;
            roleViewA.gameObject.SetActive(false);

            //连带取消
            if (cardIntimacyB != null)
            {
                cardIntimacyB = null;
                buttonRoleB.spriteBg.gameObject.SetActive(true);
                roleViewB.gameObject.SetActive(false);
            }
            MaskWindow.UnlockUI();
        }
    }

    /// <summary>
    /// Toggles slot B. Opening its chooser requires A to be set, and A is passed as the other card.
    /// </summary>
    private void choiceCardB()
    {
        if (cardIntimacyB == null)
        {
            if (cardIntimacyA == null)
            {
                MessageWindow.ShowAlert(Language("cardIntimacy33"));
                return;
            }
            roleType = 2;
            openChooswWin(2, cardIntimacyA);
        }
        else
        {
            cardIntimacyB = null;
            buttonRoleB.spriteBg.gameObject.SetActive(true);
            roleViewB.gameObject.SetActive(false);
            MaskWindow.UnlockUI();
        }
    }

    /// <summary>
    /// Locks input and raises superMask for the whole sequence. Once both effects are cached, the
    /// first plays at B, and after its life B is cleared. The second then plays at A; after its
    /// life the mask drops, A is re-read and redrawn, and a message reports the card name and
    /// level.
    /// </summary>
    private void playEffect(bool isChange)
    {
        MaskWindow.LockUI();
        superMask.SetActive(true);

        // Collects unique, non-empty paths so CacheEffect receives no duplicates.
        List<string> cacheList = new List<string>();
        CallBack<string> addToCache = (str) =>
        {
            if (!string.IsNullOrEmpty(str) && !cacheList.Contains(str))
            {
                cacheList.Add(str);
            }
        };
        addToCache.Invoke("Effect/UiEffect/Reinforced_SyntheticONE");
        addToCache.Invoke("Effect/UiEffect/Reinforced_SyntheticTwo");
        EffectManager.Instance.CacheEffect(cacheList.ToArray(), () =>
        {
            EffectCtrl ectrl = EffectManager.Instance.CreateEffect(effectPointB, "Effect/UiEffect/Reinforced_SyntheticONE");
            StartCoroutine(Utils.DelayRun(() =>
            {
                cardIntimacyB = null;
                initRoleB();

                EffectCtrl ectrl2 = EffectManager.Instance.CreateEffect(effectPointA, "Effect/UiEffect/Reinforced_SyntheticTwo");
                StartCoroutine(Utils.DelayRun(() =>
                {
                    superMask.SetActive(false);
                    // Re-fetched by sid because getInfo updated the manager's entry, which carries
                    // the new exp and level.
                    cardIntimacyA = CardIntimacyManager.Instance.getCardintimacyBySid(cardIntimacyA.sid);
                    initRoleA();
                    updateCostContent();
                    UiManager.Instance.createMessageLintWindow(Language("cardIntimacy22", cardIntimacyA.Card.getName(), cardIntimacyA.Level), true);
                }, ectrl2.life));
            }, ectrl.life));
        });
    }

    /// <summary>
    /// Callback from the chooser; writes into the slot chosen by roleType and redraws only that
    /// slot.
    /// </summary>
    public void refreshRoleView(CardIntimacy cardIntimacy)
    {
        if (roleType == 1)
        {
            cardIntimacyA = cardIntimacy;
            initRoleA();
        }
        else if (roleType == 2)
        {
            cardIntimacyB = cardIntimacy;
            initRoleB();
        }
    }

    private void openChooswWin(int type,CardIntimacy lastCardIntimacy)
    {
        UiManager.Instance.openDialogWindow<CardIntimacyInheritChooseWindow>((win) =>
        {
            win.initWindow(type, lastCardIntimacy ,CardIntimacyManager.Instance.getIntimacyList(), refreshRoleView);
        });
    }

    /// <summary>
    /// Dispatches on the clicked object's name; names not listed get only the base handling.
    /// </summary>
    public override void buttonEventBase(GameObject gameObj)
    {
        base.buttonEventBase(gameObj);
        switch (gameObj.name)
        {
            case "close":
                if (closeCallBack != null)
                {
                    closeCallBack();
                }
                closeCallBack = null;
                finishWindow();
                break;
            case "buttonInherit":
                goInhert();
                break;
            case "buttonMain":   //卡牌 选择A
                choiceCardA();
                break;
            case "buttonFood":  //卡牌 选择B
                choiceCardB();
                break;
        }
    }
}
