/*
 * Loads the affinity table once, through the shared singleton, splitting each row on '|'. Row 0
 * fills MaxLevel and InheritCost, and every other row becomes a CardIntimacySample keyed by its
 * sid, which getSample looks up.
 */
using System.Collections.Generic;

/// <summary>
/// The affinity table (Resources/Config/cardIntimacy.txt): a sample a card sid, and the settings
/// row 0|max level|inherit cost.
/// </summary>
public class CardIntimacyConfigManager
{
    readonly Dictionary<int, CardIntimacySample> samples = new Dictionary<int, CardIntimacySample>();

    public int MaxLevel { get; private set; }
    public int InheritCost { get; private set; }

    public CardIntimacyConfigManager()
    {
        foreach (KeyValuePair<int, string> row in SampleConfigManager.loadRows("cardIntimacy"))
        {
            string[] fields = row.Value.Split('|');
            // Row 0 holds settings rather than a card, so continue keeps it out of samples:
            // "0|10|50" gives MaxLevel 10 and InheritCost 50.
            if (row.Key == 0)
            {
                MaxLevel = StringKit.toInt(fields[1]);
                InheritCost = StringKit.toInt(fields[2]);
                continue;
            }
            CardIntimacySample sample = new CardIntimacySample();
            sample.parse(row.Key, row.Value);
            // Assigning through the indexer means a repeated sid replaces the earlier sample
            // instead of throwing.
            samples[row.Key] = sample;
        }
    }

    public static CardIntimacyConfigManager Instance
    {
        get { return SingleManager.Instance.getInstance<CardIntimacyConfigManager>(); }
    }

    public CardIntimacySample getSample(int sid)
    {
        CardIntimacySample sample;
        // TryGetValue leaves sample null for an absent sid, so callers get null rather than an
        // exception.
        samples.TryGetValue(sid, out sample);
        return sample;
    }
}
