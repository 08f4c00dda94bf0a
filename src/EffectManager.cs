using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI effects by path: loaded once, placed under a parent with the life that
/// Resources/Config/effect.txt gives the path (sid|path|life in seconds).
/// </summary>
public class EffectManager
{
    readonly Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();
    readonly Dictionary<string, float> lifes = new Dictionary<string, float>();

    public EffectManager()
    {
        foreach (string row in SampleConfigManager.loadRows("effect").Values)
        {
            string[] fields = row.Split('|');
            lifes[fields[1]] = StringKit.toFloat(fields[2]);
        }
    }

    public static EffectManager Instance
    {
        get { return SingleManager.Instance.getInstance<EffectManager>(); }
    }

    /// <summary>
    /// Loads the effect, then calls back.
    /// </summary>
    public void CacheEffect(string path, CallBack callback)
    {
        load(path);
        callback();
    }

    public EffectCtrl CreateEffect(Transform parent, string path)
    {
        EffectCtrl effect = NGUITools.AddChild(parent.gameObject, load(path)).AddComponent<EffectCtrl>();
        effect.life = lifes[path];
        return effect;
    }

    GameObject load(string path)
    {
        GameObject prefab;
        if (!cache.TryGetValue(path, out prefab))
        {
            prefab = Resources.Load(path) as GameObject;
            cache[path] = prefab;
        }
        return prefab;
    }

    /// <summary>
    /// Loads each effect, then calls back once.
    /// </summary>
    public void CacheEffect(string[] paths, CallBack callback)
    {
        foreach (string path in paths)
        {
            load(path);
        }
        callback();
    }
}
