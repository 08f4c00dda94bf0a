/*
 * Calls two helpers with no game state. formula gives 7 for selector 1 on {7}; for selector 2 on
 * {10,5,3,40} it gives 25 for 25 and 40 for 100; selector 3 gives -1. GetFilterArray keeps 5, 8, 9
 * in order and leaves the input's five items.
 */
using System.Collections;
using Xunit;

public class BaseTests
{
    [Fact]
    public void FormulaGivesFactorCappedStepOrMinusOne()
    {
        Assert.Equal(7, FormulaManagerment.formula(1, 99, new[] { 7 }));
        Assert.Equal(25, FormulaManagerment.formula(2, 25, new[] { 10, 5, 3, 40 }));
        Assert.Equal(40, FormulaManagerment.formula(2, 100, new[] { 10, 5, 3, 40 }));
        Assert.Equal(-1, FormulaManagerment.formula(3, 25, new[] { 1 }));
    }

    [Fact]
    public void FilterKeepsAcceptedItemsInOrderInANewList()
    {
        ArrayList input = new ArrayList { 5, 2, 8, 1, 9 };
        ArrayList kept = FilterManager.GetFilterArray(input, o => (int)o > 4);
        Assert.Equal(new object[] { 5, 8, 9 }, kept.ToArray());
        Assert.Equal(5, input.Count);
    }
}
