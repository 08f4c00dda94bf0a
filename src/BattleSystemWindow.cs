/*
 * A battle settings dialog that reads the user's auto-battle, skip, damage-number and speed
 * settings in begin, copies them into pending flags and selection markers, and lets buttons and
 * speed tabs change only those pending values. Nothing is written back until the OK button is
 * pressed: setBattleParameters then saves the three toggles, and setBattleVelocity saves the speed
 * only if a tab was tapped. Closing with the close button drops every pending change.
 */
using UnityEngine;               

public class BattleSystemWindow : WindowBase
{
    public ButtonBase chooseBtn1;
    public GameObject select1;

    public ButtonBase chooseBtn2;
    public GameObject select2;

    public TapContentBase tapBase;
    public ButtonBase chooseBtn3;
    public GameObject select3;

    /// <summary>
    /// Pending toggle values start false and are set true only in updataUI when the stored setting
    /// is on. Button presses flip them, and setBattleParameters saves them.
    /// </summary>
    bool tmpAutoStare;
    bool tmpSkipStare;
    bool tmpDamageStare;

    public bool isBattleAuto;
    public int velocity;
    public bool isBattleSkipAuto;
    public bool isBattleDamageNumberAuto;
    /// <summary>
    /// Holds the tapped tab's number minus one. It is used only when isChoose is true.
    /// </summary>
    public int tmpVelocity;

    /// <summary>
    /// Set by any enabled tab tap. Without it, OK leaves the stored speed untouched.
    /// </summary>
    public bool isChoose;

    protected override void begin()
    {
        base.begin();
        isBattleAuto = UserManager.Instance.self.getBattlePlayState();
        isBattleSkipAuto = UserManager.Instance.self.getBattlePlaySkipBeast();
        isBattleDamageNumberAuto = UserManager.Instance.self.getBattleDamageNumberShowState();
        velocity = UserManager.Instance.self.getShowBattlePlayVelocity();
        updataUI();

        MaskWindow.UnlockUI();


    }
    private void updataUI()
    {
        if (isBattleAuto)
        {
            // If the level check for 25 fails, tmpAutoStare stays false even though auto is stored
            // as on. Pressing OK then saves auto as off.
            if (!LevelLimitConfig.Instance.isLvEnoughWithErr(25))
            {
                select1.SetActive(false);
            }
            else
            {
                select1.SetActive(true);
                tmpAutoStare = true;
            }
        }
        else
        {
            select1.SetActive(false);
        }

        if (isBattleSkipAuto)
        {
            select2.SetActive(true);
            tmpSkipStare = true;
        }
        else
        {
            select2.SetActive(false);
        }

        if (isBattleDamageNumberAuto)
        {
            select3.SetActive(true);
            tmpDamageStare = true;
        }
        else
        {
            select3.SetActive(false);
        }

        // The stored speed counts from 1 and is clamped into the tab range. For example, a
        // velocity of 3 with two tabs gives page 2, clamped to 1. A velocity of 0 gives page -1,
        // raised to 0.
        int page = velocity - 1;
        if (page < 0)
        {
            page = 0;
        }
        if (page > tapBase.tapButtonList.Length - 1)
        {
            page = tapBase.tapButtonList.Length - 1;
        }

        tapBase.changeTapPage(tapBase.tapButtonList[page]);
    }
    
    //保存战斗设置参数
    private void setBattleParameters()
    {
        if (tmpAutoStare)
        {
            UserManager.Instance.self.setBattlePlayState(true);
        }
        else
        {
            UserManager.Instance.self.setBattlePlayState(false);
        }

        if (tmpSkipStare)
        {

            UserManager.Instance.self.setBattlePlaySkipBeastState(true);
        }
        else
        {
            UserManager.Instance.self.setBattlePlaySkipBeastState(false);
        }

        // The damage flag is passed through as is, where the other two go through an if/else.
        UserManager.Instance.self.setBattleDamageNumberShowState(tmpDamageStare);
    }
    //刷新战斗播放速度
    private void updateBattlePlayVelocity()
    {
        // Applies the stored multiplier to Unity's global Time.timeScale. This speeds up or slows
        // down everything driven by scaled time, not only battles.
        float nowTimeScale = UserManager.Instance.self.getBattlePlayVelocity();
        Time.timeScale = nowTimeScale;
        int velocity = UserManager.Instance.self.getShowBattlePlayVelocity();
    }

    /// <summary>
    /// 点击按钮事件
    /// </summary>
    /// <param name="gameObj"></param>
    public override void tapButtonEventBase(GameObject gameObj, bool enable)
    {
        // Events for disabled tabs are ignored, so they set neither isChoose nor tmpVelocity.
        if (enable == false)
        {
            return;
        }
        base.tapButtonEventBase(gameObj, enable);
        // The tab's GameObject name is read as a number. For example, a tab named "3" gives
        // tmpVelocity 2.
        int number = StringKit.toInt(gameObj.name);

        isChoose = true;
        tmpVelocity = number - 1;
        MaskWindow.UnlockUI();
    }
//设置播放速度
    private void setBattleVelocity(int velocity)
    {
        // Only values above 1 are gated. Values of 1 or less are saved without any level check.
        if (velocity > 1)//加速
        {
            //判断该等级是否可加速2.0倍
            if (!LevelLimitConfig.Instance.isLvEnoughWithErr(29))
            {
                MaskWindow.UnlockUI();
                return;
            }

            //判断该等级是否可加速3.0
            int maxLevel = CommonConfigManager.Instance.getBattleCommonSample().battlePlayMultiple.Length - 1;
            bool refused = false;
            // A user below the level read from key 30 who has vipLevel 0 is refused. The message
            // shows that level, and the speed is not saved.
            int level = LevelLimitConfig.Instance.getInt(30);
            if (UserManager.Instance.self.getUserLevel() < level && UserManager.Instance.self.vipLevel == 0)
            {
                maxLevel = CommonConfigManager.Instance.getBattleCommonSample().battlePlayMultiple.Length - 2;
                refused = true;
            }
            if (refused)
            {
                UiManager.Instance.createMessageLintWindow(Language("battle09", new object[] { level.ToString() }), true);
                MaskWindow.UnlockUI();
                return;
            }
        }

        // Reached only when no check refused, so a refused speed leaves the previous stored value
        // and time scale in place.
        UserManager.Instance.self.setBattlePlayVelocity(velocity);
        updateBattlePlayVelocity();
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="gameObj"></param>
    public override void buttonEventBase(GameObject gameObj)
    {
        base.buttonEventBase(gameObj);

        // Closes without saving, so toggle and tab changes are lost.
        if (gameObj.name == "close")
        {
            finishWindow();
        }
        else
        if (gameObj.name == "okButton")
        {
            // The toggles are saved before the speed check. A refused speed still keeps the toggle
            // changes, and the window closes either way.
            setBattleParameters();
            if (isChoose)
            {
                setBattleVelocity(tmpVelocity);
            }


            finishWindow();

            MaskWindow.UnlockUI();
        }
        else
            if (gameObj.name == "chooseBtn1")
            {
                // The three choose buttons each flip only their pending flag and marker. The auto
                // toggle has no level check here, unlike the one in updataUI.
                if (!tmpAutoStare)
                {
                    tmpAutoStare = true;
                    select1.SetActive(true);
                }
                else
                {
                    tmpAutoStare = false;
                    select1.SetActive(false);
                }

                MaskWindow.UnlockUI();
            }
            else
                if (gameObj.name == "chooseBtn2")
                {
                    if (!tmpSkipStare)
                    {
                        tmpSkipStare = true;
                        select2.SetActive(true);
                    }
                    else
                    {
                        tmpSkipStare = false;
                        select2.SetActive(false);
                    }

                    MaskWindow.UnlockUI();
                }
                else
                    if (gameObj.name == "chooseBtn3")
                    {
                        if (!tmpDamageStare)
                        {
                            tmpDamageStare = true;
                            select3.SetActive(true);
                        }
                        else
                        {
                            tmpDamageStare = false;
                            select3.SetActive(false);
                        }

                        MaskWindow.UnlockUI();
                    }
    }
}
