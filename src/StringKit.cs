using System.Globalization;

/// <summary>
/// Text to numbers for config rows and server values. Numbers are read in the invariant culture;
/// empty or bad text gives 0.
/// </summary>
public static class StringKit
{
    public static int toInt(string str)
    {
        int value;
        if (str == null || !int.TryParse(str.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
        {
            return 0;
        }
        return value;
    }

    public static long toLong(string str)
    {
        long value;
        if (str == null || !long.TryParse(str.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
        {
            return 0;
        }
        return value;
    }

    public static float toFloat(string str)
    {
        float value;
        if (str == null || !float.TryParse(str.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            return 0;
        }
        return value;
    }

    /// <summary>
    /// "1,2,3" gives {1, 2, 3}; empty text gives an empty array. Each part keeps its place, so
    /// "1,,3" gives {1, 0, 3}.
    /// </summary>
    public static int[] toArrayInt(string str, char separator = ',')
    {
        if (string.IsNullOrEmpty(str))
        {
            return new int[0];
        }
        string[] parts = str.Split(separator);
        int[] result = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            result[i] = toInt(parts[i]);
        }
        return result;
    }

    /// <summary>
    /// A comma-separated list of ints, as toArrayInt with its default separator.
    /// </summary>
    public static int[] toInArray(string str)
    {
        return toArrayInt(str, ',');
    }

    public static float[] toFloatArray(string str, char separator = ',')
    {
        if (string.IsNullOrEmpty(str))
        {
            return new float[0];
        }
        string[] parts = str.Split(separator);
        float[] result = new float[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            result[i] = toFloat(parts[i]);
        }
        return result;
    }

    /// <summary>
    /// Pads with zeros to ten digits, the width of the largest int, so that names sorted as text
    /// follow the numbers: 7 gives "0000000007". Meant for numbers of 0 and up.
    /// </summary>
    public static string intToFixString(int value)
    {
        return value.ToString("D10", CultureInfo.InvariantCulture);
    }
}
