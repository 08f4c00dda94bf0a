using UnityEngine;

/// <summary>
/// Base of the game's own components.
/// </summary>
public class MonoBase : MonoBehaviour
{
    /// <summary>
    /// The text of a language key, with {0}, {1}... replaced by the arguments.
    /// </summary>
    public string Language(string key, params object[] args)
    {
        return LanguageConfigManager.Instance.getLanguage(key, args);
    }
}
