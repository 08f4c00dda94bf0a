using System.Collections.Generic;

/// <summary>
/// Awards that came, kept by type until someone asks for that type: each callback gets them once.
/// </summary>
public class AwardManagerment
{
    private readonly List<Award> awards = new List<Award>();
    private readonly Dictionary<string, CallBack<Award[]>> funcs = new Dictionary<string, CallBack<Award[]>>();

    public static AwardManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<AwardManagerment>(); }
    }

    public void addAwards(Award[] list)
    {
        awards.AddRange(list);
        foreach (string type in new List<string>(funcs.Keys))
        {
            call(type);
        }
    }

    /// <summary>
    /// Calls back with the awards of the type now if they came already, else when they come.
    /// </summary>
    public void addFunc(string type, CallBack<Award[]> callback)
    {
        funcs[type] = callback;
        call(type);
    }

    private void call(string type)
    {
        Award[] got = awards.FindAll(a => a.type == type).ToArray();
        if (got.Length == 0)
        {
            return;
        }
        CallBack<Award[]> callback = funcs[type];
        funcs.Remove(type);
        awards.RemoveAll(a => a.type == type);
        callback(got);
    }
}
