using System.Collections.Generic;

public static class ListKit
{
    /// <summary>
    /// Appends the items of source to list, in order. A null source adds nothing.
    /// </summary>
    public static void AddRange<T>(List<T> list, IEnumerable<T> source)
    {
        if (source == null)
        {
            return;
        }
        list.AddRange(source);
    }
}
