using System;
using System.Collections.Generic;

/// <summary>
/// Windows that nothing in the game opens, or that need arguments: how the host opens each, built
/// from the game's own managers.
/// </summary>
public static class Openers
{
    public static readonly Dictionary<string, Action<string[]>> table = new Dictionary<string, Action<string[]>>
    {
        // open MissionJoinWindow <mission sid> [default level]: entry to a mission that can be entered (showType 2)
        { "MissionJoinWindow", args => UiManager.Instance.openWindow<MissionJoinWindow>(win =>
            win.Initialize(new Mission(int.Parse(args[0])), 2, args.Length > 1 ? int.Parse(args[1]) : 1)) },
    };
}
