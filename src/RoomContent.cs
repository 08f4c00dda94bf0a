using UnityEngine;

/// <summary>
/// A list of rooms, a TeamFBRoomItem row each. mode is the list's kind: the lobby's (1) rows only show.
/// </summary>
public class RoomContent : dynamicContent
{
    public GameObject itemPrefab;
    private TeamFBRoomInfo[] rooms;

    public void Init(TeamFBRoomInfo[] rooms, int mode)
    {
        this.rooms = rooms;
        reLoad(rooms.Length);
    }

    public override void initButton(int i)
    {
        if (nodeList[i] == null)
        {
            nodeList[i] = NGUITools.AddChild(gameObject, itemPrefab);
        }
    }

    public override void updateItem(GameObject item, int index)
    {
        item.GetComponent<TeamFBRoomItem>().init(rooms[index]);
    }
}
