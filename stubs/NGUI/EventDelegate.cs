// Stand-in for NGUI's EventDelegate: a callback kept in a list (such as a slider's onChange) and run with it.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback callback;

    /// <summary>A one-shot delegate leaves its list when it runs.</summary>
    public bool oneShot;

    public EventDelegate(Callback callback)
    {
        this.callback = callback;
    }

    public void Execute()
    {
        if (callback != null) callback();
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        var del = new EventDelegate(callback);
        del.oneShot = oneShot;
        list.Add(del);
        return del;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        // A copy, since a callback may change the list.
        foreach (EventDelegate del in list.ToArray())
        {
            // Instantiate leaves null in a copied list: a callback cannot be copied.
            if (del == null) continue;
            if (del.oneShot) list.Remove(del);
            del.Execute();
        }
    }
}
