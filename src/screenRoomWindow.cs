/*
 * Builds the filter in three Condition objects, indexed in type order 15, 16, 17 to match the
 * room, seat and password lists throughout. Initialize fills them once, from the manager's kept
 * conditions or from its strings. Each toggle click then flips one value, and show repaints every
 * toggle from them. OK writes them back as text and hands the same array to the manager.
 */
using System;
using UnityEngine;

/// <summary>
/// The lobby's filter: toggles named "type_value" (15 rooms, 16 seats, 17 password: 1 with, 0
/// without) start from the filter kept on the manager. OK saves the picks in PlayerPrefs "room"
/// ("1,2#1#0") and on the manager, then the lobby lists again.
/// </summary>
public class screenRoomWindow : WindowBase
{
    public GameObject toggles;
    private TeamFBTeamWindow lobby;
    private Condition[] conditions = { new Condition(15), new Condition(16), new Condition(17) };

    public void Initialize(TeamFBTeamWindow window)
    {
        lobby = window;
        TeamFBConfigManager manager = TeamFBConfigManager.Instance;
        Condition[] kept = manager.sc.siftConditionArr;
        // Both sources become comma lists in type order, so lists[i] feeds conditions[i].
        string[] lists = kept == null ? new[] { manager.room, manager.seat, manager.password } : Array.ConvertAll(kept, c => string.Join(",", c.conditions));
        for (int i = 0; i < conditions.Length; i++)
        {
            foreach (int value in StringKit.toArrayInt(lists[i]))
            {
                conditions[i].addCondition(value);
            }
        }
        show();
    }

    private void show()
    {
        foreach (Transform toggle in toggles.transform)
        {
            int value;
            // A toggle's name gives both its condition and its value, so its picture follows the
            // current picks.
            toggle.GetComponent<UISprite>().spriteName = find(toggle.name, out value).conditions.Contains(value) ? "toggle_on" : "toggle_off";
        }
    }

    private Condition find(string toggle, out int value)
    {
        // For "16_4", typeValue is {16, 4}, value is 4, and the seat condition is returned.
        int[] typeValue = StringKit.toArrayInt(toggle, '_');
        value = typeValue[1];
        return Array.Find(conditions, c => c.type == typeValue[0]);
    }

    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        if (gameObj.name == "buttonOk")
        {
            string[] lists = Array.ConvertAll(conditions, c => string.Join(",", c.conditions));
            PlayerPrefs.SetString("room", string.Join("#", lists));
            TeamFBConfigManager manager = TeamFBConfigManager.Instance;
            manager.room = lists[0];
            manager.seat = lists[1];
            manager.password = lists[2];
            // The manager keeps this array itself, so the next Initialize reads these values
            // rather than the strings.
            manager.sc.siftConditionArr = conditions;
            finishWindow();
            lobby.getInfo();
        }
        else if (gameObj.name == "close")
        {
            finishWindow();
        }
        else
        {
            int value;
            Condition condition = find(gameObj.name, out value);
            // Remove gives false when the value is absent, so a click flips it: "15_2" drops room
            // 2 if it is picked, or adds it otherwise.
            if (!condition.conditions.Remove(value))
            {
                condition.addCondition(value);
            }
            show();
            MaskWindow.UnlockUI();
        }
    }
}
