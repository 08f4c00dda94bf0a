/*
 * Shows queued text messages as stacked lines in a grid. Initialize appends to msgList and readOne
 * pops and shows the oldest entry. Each line is cloned from sample and given a target height.
 * After each read, reset releases the UI lock while unlockUI is set.
 */
using System.Collections.Generic;
using UnityEngine;
using IFix.Core;

/// <summary>
/// 顶部弹窗
/// </summary>
public class MessageLineWindow : WindowBase
{
    /// <summary>
    /// GameObject对象根节点
    /// </summary>
    public UIGrid objRoot;

    /// <summary>
    /// 克隆对象
    /// </summary>
    public msgLineCtrl sample;

    /// <summary>
    /// 消息列表
    /// </summary>
    [HideInInspector]
    public List<string> msgList;
    /// <summary>
    /// 是否开启解锁UI
    /// </summary>
    public bool unlockUI = true;

    protected override void DoEnable()
    {
        base.DoEnable();
        // Registers this window with UiManager so other code can reach it.
        UiManager.Instance.messageLineWindow = this;
    }

    [HideInInspector]
    public int nextLine = -1;

    /// <summary>
    /// Vertical step between lines: line n is placed at n * -70.
    /// </summary>
    private int yPos = -70;
    /// <summary>
    /// 读取第一条并且弹出，默认显示在最下面。
    /// </summary>
    public void readOne(CallBack<msgLineCtrl> callback = null)
    {
        // An empty queue also turns unlockUI back on for the next batch.
        if (msgList == null || msgList.Count == 0)
        {
            reset();
            unlockUI = true;
            return;
        }

        reset();
        // An empty grid starts the stack again at the top.
        if (objRoot.transform.childCount == 0)
        {
            nextLine = 0;
            objRoot.transform.localPosition = Vector3.zero;
        }

        string msg = msgList[0];
        msgList.RemoveAt(0);

        // An empty message is removed from the queue but nothing is shown.
        if (!string.IsNullOrEmpty(msg))
        {
            GameObject lineObj = Instantiate(sample.gameObject);
            lineObj.transform.parent = objRoot.transform;
            // Clones start far below the grid, and the controller receives the target height.
            lineObj.transform.localPosition = new Vector3(0, -600, 0);
            lineObj.transform.localScale = Vector3.one;

            msgLineCtrl ctrl = lineObj.GetComponent<msgLineCtrl>();
            ctrl.Initialize(this, nextLine * yPos, msg);
            if (callback != null) callback(ctrl);
            lineObj.SetActive(true);

            // After five lines, each new line takes the last slot at -280 and the oldest child is
            // destroyed.
            if (nextLine >= 4)
            {
                Destroy(objRoot.transform.GetChild(0).gameObject);
            }
            else
            {
                nextLine++;
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="message">消息内容</param>
    /// <param name="callback">回调函数</param>
    [IDTag(0)]
    public void Initialize(string message, CallBack<msgLineCtrl> callback = null)
    {
        if (msgList == null)
        {
            msgList = new List<string>();
        }

        msgList.Add(message);

        // This reads index 0, so an older queued message is shown before this one.
        readOne(callback);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="strList">param队列</param>
    [IDTag(1)]
    public void Initialize(List<string> strList)
    {
        if (msgList == null)
        {
            msgList = new List<string>();
        }
        if (strList == null)
        {
            strList = new List<string>();
        }

        ListKit.AddRange(msgList, strList);
        // Only one message is shown here. The rest stay in msgList for later readOne calls.
        readOne();
    }

    public void reset()
    {
        if (unlockUI)
        {
            MaskWindow.UnlockUI();
        }
    }

    private void callBaseDoEnable()
    {
        base.DoEnable();
    }
}
