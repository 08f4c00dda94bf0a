using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Base of the config managers: a table from Resources/Config/name.txt, one row a line,
/// "sid|field|field...". Blank lines and lines starting with '#' are skipped.
/// </summary>
public class SampleConfigManager
{
    readonly Dictionary<int, string> rows = new Dictionary<int, string>();
    readonly Dictionary<int, Sample> samples = new Dictionary<int, Sample>();

    /// <summary>
    /// Loads the table's rows; a second table adds its rows to the first.
    /// </summary>
    public void readConfig(string name)
    {
        foreach (KeyValuePair<int, string> row in loadRows(name))
        {
            rows[row.Key] = row.Value;
            samples.Remove(row.Key);
        }
    }

    public bool isSampleSidExist(int sid)
    {
        return rows.ContainsKey(sid);
    }

    /// <summary>
    /// The row parsed as a T, once: later calls give the same object. Null for an absent sid.
    /// </summary>
    public T getSampleBySid<T>(int sid) where T : Sample, new()
    {
        Sample cached;
        if (samples.TryGetValue(sid, out cached) && cached is T)
        {
            return (T)cached;
        }
        string row;
        if (!rows.TryGetValue(sid, out row))
        {
            return null;
        }
        T sample = new T();
        sample.parse(sid, row);
        samples[sid] = sample;
        return sample;
    }

    /// <summary>
    /// The text of column col of the row (col 0 is the sid); null when the row or column is absent.
    /// </summary>
    public string getColStr(int sid, int col)
    {
        string row;
        if (!rows.TryGetValue(sid, out row))
        {
            return null;
        }
        string[] fields = row.Split('|');
        if (col < 0 || col >= fields.Length)
        {
            return null;
        }
        return fields[col];
    }

    /// <summary>
    /// The rows of Resources/Config/name.txt by sid, each as its whole line.
    /// </summary>
    internal static Dictionary<int, string> loadRows(string name)
    {
        TextAsset asset = Resources.Load<TextAsset>("Config/" + name);
        if (asset == null)
        {
            throw new InvalidOperationException("Config table missing: Resources/Config/" + name + ".txt");
        }
        Dictionary<int, string> result = new Dictionary<int, string>();
        foreach (string rawLine in asset.text.Split('\n'))
        {
            string line = rawLine.TrimEnd('\r');
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
            {
                continue;
            }
            int bar = line.IndexOf('|');
            string sidText = (bar < 0 ? line : line.Substring(0, bar)).Trim();
            int sid;
            if (!int.TryParse(sidText, NumberStyles.Integer, CultureInfo.InvariantCulture, out sid))
            {
                Debug.LogError("Config " + name + ": row without a numeric sid: " + line);
                continue;
            }
            result[sid] = line;
        }
        return result;
    }
}
