using UnityEngine;

/// <summary>
/// The bracket of a group (group 5 is the finals): one DreamlandRolePoint per node, each half's
/// players in its outer column and each round a column of 160 nearer the champion in the middle.
/// The chosen match shows in pointShow.
/// </summary>
public class DreamlandWindow : WindowBase
{
    public GameObject pointPrefab;
    public GameObject points;
    public GameObject pointShow;
    public UILabel showLeft;
    public UILabel showRight;
    public UILabel showWinner;
    public float rowHeight = 40;

    /// <summary>
    /// True while the bracket's request is out: the nodes take no clicks.
    /// </summary>
    [HideInInspector]
    public bool isWait;

    private int group;

    public void init(int group)
    {
        this.group = group;
    }

    protected override void begin()
    {
        base.begin();
        isWait = true;
        FPortManager.Instance.getFPort<DreamlandFport>().getGroupInfo(group, showPoints);
    }

    private void showPoints(DreamlandGroupInfo[] infos)
    {
        isWait = false;
        foreach (Transform child in points.transform)
        {
            Destroy(child.gameObject);
        }
        bool finals = group == 5;
        int players = (infos.Length + 1) / 2;
        int last = finals ? 2 : 5;
        foreach (DreamlandGroupInfo info in infos)
        {
            int round = finals ? info.getFinalsRound() : info.getGroupRound();
            int half = Mathf.Max(players >> round + 1, 1);
            int place = info.index - (2 * players - (2 * players >> round));
            bool left = place < half;
            int row = left ? place : place - half;
            float height = rowHeight * (1 << round);
            DreamlandRolePoint point = NGUITools.AddChild(points, pointPrefab).GetComponent<DreamlandRolePoint>();
            point.transform.localPosition = new Vector3((left ? -160f : 160f) * (last - round), (half - 1) * height / 2 - row * height, 0f);
            point.init(finals, info, this);
            point.setLine(left, row % 2 == 0, height / 2);
        }
        MaskWindow.UnlockUI();
    }

    /// <summary>
    /// The match of the node: its two players, and its winner once it has ended.
    /// </summary>
    public void setPointShow(DreamlandGroupInfo info)
    {
        pointShow.SetActive(true);
        showLeft.text = nameOf(info.getFatherPoint(0));
        showRight.text = nameOf(info.getFatherPoint(1));
        showWinner.text = info.isEndMatch() ? info.userName : string.Empty;
    }

    private string nameOf(DreamlandGroupInfo info)
    {
        return info.isHaveUser() ? info.userName : Language("supreme34");
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        if (gameObj.name == "close")
        {
            finishWindow();
        }
    }
}
