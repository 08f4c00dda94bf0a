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
    };
}
