/*
 * Shows the room kept in the manager's myRoom as a single row, so a room must be joined first;
 * close is its only button.
 */
using UnityEngine;

/// <summary>
/// The room the player joined.
/// </summary>
public class TeamFBRoomWindow : WindowBase
{
    public TeamFBRoomItem room;

    protected override void begin()
    {
        base.begin();
        room.init(TeamFBConfigManager.Instance.myRoom);
        MaskWindow.UnlockUI();
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        if (gameObj.name == "close")
        {
            finishWindow();
        }
    }
}
