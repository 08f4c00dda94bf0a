/*
 * Orders shop goods by a list of condition codes: shopSort copies the list into an array, sorts it
 * with SetKit.sort and ShopComparator, and returns a new ArrayList, so the input list keeps its
 * order. The comparator tries the conditions in turn, and the first one that tells two goods apart
 * decides.
 */
using System.Collections;

public class SortManagerment
{
    public static SortManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<SortManagerment>(); }
    }

    /// <summary>
    /// The goods ordered by the conditions in turn: 1 puts those still for sale before the sold out,
    /// 2 keeps the shop's order (index).
    /// </summary>
    public ArrayList shopSort(ArrayList list, int[] conditions)
    {
        object[] array = list.ToArray();
        SetKit.sort(array, new ShopComparator { conditions = conditions });
        return new ArrayList(array);
    }

    private class ShopComparator : Comparator
    {
        public int[] conditions;

        public int compare(object o1, object o2)
        {
            Goods a = o1 as Goods;
            Goods b = o2 as Goods;
            foreach (int condition in conditions)
            {
                // For condition 1, false sorts before true, so goods still for sale come first.
                // For condition 2, indexes 3 and 5 give -2, so 3 comes first. Any other code gives
                // 0 and passes on to the next condition.
                int order = condition == 1 ? soldOut(a).CompareTo(soldOut(b)) : condition == 2 ? a.index - b.index : 0;
                if (order != 0)
                {
                    return order;
                }
            }
            return 0;
        }

        private static bool soldOut(Goods goods)
        {
            // A max buy count of 0 or less never counts as sold out.
            return goods.getGoodsMaxBuyCount() > 0 && goods.getNowBuyNum() >= goods.getGoodsMaxBuyCount();
        }
    }
}
