using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The game's texts from Resources/Config/language.txt, one a line: "key|text".
/// </summary>
public class LanguageConfigManager
{
    static readonly Regex Placeholder = new Regex(@"\{(\d+)\}");

    readonly Dictionary<string, string> texts = new Dictionary<string, string>();

    public LanguageConfigManager()
    {
        TextAsset asset = Resources.Load<TextAsset>("Config/language");
        if (asset == null)
        {
            throw new InvalidOperationException("Config table missing: Resources/Config/language.txt");
        }
        foreach (string rawLine in asset.text.Split('\n'))
        {
            string line = rawLine.TrimEnd('\r');
            int bar = line.IndexOf('|');
            if (line.TrimStart().StartsWith("#") || bar < 0)
            {
                continue;
            }
            texts[line.Substring(0, bar).Trim()] = line.Substring(bar + 1);
        }
    }

    public static LanguageConfigManager Instance
    {
        get
        {
            return SingleManager.Instance.getInstance<LanguageConfigManager>();
        }
    }

    /// <summary>
    /// The text of key with {0}, {1}... replaced by the arguments; a placeholder without an argument
    /// stays as written. An unknown key gives the key itself.
    /// </summary>
    public string getLanguage(string key, params object[] args)
    {
        string text;
        if (key == null || !texts.TryGetValue(key, out text))
        {
            return key;
        }
        if (args == null || args.Length == 0)
        {
            return text;
        }
        // One pass, so an argument's own "{1}" is not replaced again.
        return Placeholder.Replace(text, match =>
        {
            int index = int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            if (index >= args.Length)
            {
                return match.Value;
            }
            return Convert.ToString(args[index], CultureInfo.InvariantCulture) ?? "";
        });
    }
}
