/*
 * Exercises shared UI and session plumbing through the host: the logged-in player's fields,
 * stacked message lines that expire and are capped, confirm dialogs reporting which button closed
 * them, open callbacks running while the UI lock is held, and clicks refused under that lock. Each
 * test starts from the fresh login GameTest performs. Results are read from the host output Run
 * returns or straight from the singletons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FrameworkTests : GameTest
{
    [Fact]
    public void LoginFillsThePlayer()
    {
        // The login user tuple {10001,Tester,30,2,5000,300} comes back field by field, so its
        // positions map to uid, name, level, vipLevel, money and rmb.
        Assert.Contains("uid=10001 name=Tester level=30 vipLevel=2 money=5000 rmb=300", Run("call UserManager.Instance.self"));
    }

    [Fact]
    public void MessageLinesTakeSlotsKeepAtMostFiveAndGo()
    {
        Run("call UiManager.createMessageLintWindow first", "call UiManager.createMessageLintWindow second");
        Transform root = UiManager.Instance.messageLineWindow.objRoot.transform;
        // Each new line takes the next slot 70 units lower: the first at 0, the second at -70.
        Assert.Equal(new[] { 0f, -70f }, Enumerable.Range(0, root.childCount).Select(i => root.GetChild(i).localPosition.y));
        Run("wait 10");
        Assert.Equal(0, root.childCount);
        Assert.False(MaskWindow.isLocked);

        // Seven lines go in one frame apart. At most five remain, and the newest sits in the fifth
        // slot at 4 × -70 = -280.
        for (int i = 0; i < 7; i++)
        {
            UiManager.Instance.createMessageLintWindow("line " + i);
            Player.Frame();
        }
        Player.Run(0.5f);
        Assert.InRange(root.childCount, 1, 5);
        Transform newest = root.GetChild(root.childCount - 1);
        Assert.Equal("line 6", newest.GetComponent<msgLineCtrl>().label.text);
        Assert.Equal(-280f, newest.localPosition.y);
    }

    [Fact]
    public void DialogButtonsReportOkAndCancel()
    {
        string ok = Run("call MessageWindow.ShowConfirm \"Leave?\"", "show", "click buttonOk");
        Assert.Contains("content \"Leave?\"", ok);
        // OK reports msgEvent=1 with buttonID=1. Cancel reports msgEvent=2 with buttonID=0.
        Assert.Contains("msgEvent=1 msgNum=0 msgStr=null buttonID=1", ok);
        Assert.Null(UiManager.Instance.getWindow<MessageWindow>());
        Assert.Contains("msgEvent=2 msgNum=0 msgStr=null buttonID=0", Run("call MessageWindow.ShowConfirm Leave?", "click buttonCancel"));
    }

    [Fact]
    public void OpenCallbackRunsBeforeBeginAndFinishShowsTheWindowBelow()
    {
        // The lock is taken first so the callback can observe it. One frame later, opening has
        // released it.
        MaskWindow.LockUI();
        bool lockedInCallback = false;
        MessageWindow below = UiManager.Instance.openWindow<MessageWindow>(w => lockedInCallback = MaskWindow.isLocked);
        Player.Frame();
        Assert.True(lockedInCallback);
        Assert.False(MaskWindow.isLocked);

        MessageWindow top = UiManager.Instance.openWindow<MessageWindow>();
        // Opening a second window hides the one below. Finishing the top window reactivates it and
        // sets isAwakeformHide.
        Assert.False(below.gameObject.activeSelf);
        top.finishWindow();
        Assert.True(below.gameObject.activeSelf);
        Assert.True(below.isAwakeformHide);
    }

    [Fact]
    public void ClickWhileLockedIsRefused()
    {
        Run("call MessageWindow.ShowAlert hello");
        MaskWindow.LockUI();
        Assert.Contains("refused: the UI is locked", Run("click buttonOk"));
        Assert.NotNull(UiManager.Instance.getWindow<MessageWindow>());
    }
}
