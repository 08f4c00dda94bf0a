/// <summary>
/// Orders two items for SetKit.sort: negative puts o1 first, positive puts o2 first.
/// </summary>
public interface Comparator
{
    int compare(object o1, object o2);
}
