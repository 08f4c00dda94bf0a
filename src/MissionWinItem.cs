using System;
using UnityEngine;

/// <summary>
/// The entry window's mission part: a button for each difficulty level the mission has, the
/// stamina the chosen level costs, and the start button.
/// </summary>
public class MissionWinItem : MonoBase
{
    public ButtonBase[] levels;

    public UILabel costLabel;

    public ButtonBase start;

    private int level;

    public void updateUI(Mission mission, int defaultLevel)
    {
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].gameObject.SetActive(i < cost(mission.sid).Length);
        }
        selectLevel(mission.sid, defaultLevel);
    }

    private int[] cost(int sid)
    {
        return MissionSampleManager.Instance.getMissionSampleBySid(sid).costs;
    }

    /// <summary>
    /// The chosen level's button is disabled, as pressed.
    /// </summary>
    private void selectLevel(int sid, int level)
    {
        this.level = level;
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].disableButton(i + 1 == level);
        }
        costLabel.text = Language("mission_cost", cost(sid)[level - 1]);
    }

    public void doClieckEvent(MissionJoinWindow window, GameObject button, int sid)
    {
        MaskWindow.UnlockUI();
        int index = Array.IndexOf(levels, button.GetComponent<ButtonBase>());
        if (index >= 0)
        {
            selectLevel(sid, index + 1);
        }
        else if (button == start.gameObject)
        {
            int need = cost(sid)[level - 1];
            int have = UserManager.Instance.self.getPvEPoint();
            if (have >= need)
            {
                window.intoFubenBack(level);
                return;
            }
            UiManager.Instance.openDialogWindow<MessageWindow>(win => win.initWindow(2, Language("mission_tips"),
                Language("mission_enter"), Language("mission_pveShort", need, have), window.msgBack, level.ToString()));
        }
    }
}
