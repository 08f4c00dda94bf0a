using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Parses whole tables at once, for managers that keep every row.
/// </summary>
public class SampleManager
{
    public static SampleManager Instance
    {
        get
        {
            return SingleManager.Instance.getInstance<SampleManager>();
        }
    }

    /// <summary>
    /// Every row of Resources/Config/table.txt parsed as a T, keyed by its int sid.
    /// </summary>
    public Hashtable getAllSample<T>(string table) where T : Sample, new()
    {
        Hashtable result = new Hashtable();
        foreach (KeyValuePair<int, string> row in SampleConfigManager.loadRows(table))
        {
            T sample = new T();
            sample.parse(row.Key, row.Value);
            result[row.Key] = sample;
        }
        return result;
    }
}
