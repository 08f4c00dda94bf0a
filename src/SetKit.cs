public static class SetKit
{
    /// <summary>
    /// Sorts the array in place by the comparator, smallest first, or largest first when reverse is
    /// set. The sort is stable and asks the comparator only whether an item must move in front of
    /// another, so a comparator that never returns 0 still gives a sound order.
    /// </summary>
    public static void sort(object[] array, Comparator comparator, bool reverse = false)
    {
        if (array == null)
        {
            return;
        }
        for (int i = 1; i < array.Length; i++)
        {
            object item = array[i];
            int j = i - 1;
            while (j >= 0 && mustFollow(array[j], item, comparator, reverse))
            {
                array[j + 1] = array[j];
                j--;
            }
            array[j + 1] = item;
        }
    }

    static bool mustFollow(object before, object item, Comparator comparator, bool reverse)
    {
        if (reverse)
        {
            return comparator.compare(item, before) > 0;
        }
        return comparator.compare(before, item) > 0;
    }
}
