/*
 * Reads the openFunction table and answers whether a function is on and what its data is.
 */
using System.Collections.Generic;

/// <summary>
/// The game's functions: sid|open (1 on, 0 off)|the function's data, which may hold '|' itself.
/// </summary>
public class OpenFunctionConfigManager : SampleConfigManager
{
    public OpenFunctionConfigManager()
    {
        readConfig("openFunction");
    }

    public static OpenFunctionConfigManager Instance
    {
        get { return SingleManager.Instance.getInstance<OpenFunctionConfigManager>(); }
    }

    public bool getFunctionIsOpen(int id)
    {
        // Only the exact text "1" counts as open.
        return getColStr(id, 1) == "1";
    }

    public string getFunctionData(int id)
    {
        List<string> data = new List<string>();
        // Columns from 2 on are gathered until getColStr returns null, then joined again with '|',
        // so columns "a" and "b" give "a|b".
        for (int col = 2; getColStr(id, col) != null; col++)
        {
            data.Add(getColStr(id, col));
        }
        return string.Join("|", data);
    }
}
