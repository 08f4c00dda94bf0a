using System;
using System.Collections.Generic;

/// <summary>
/// Holds one lazily made instance of each manager type, the same whether asked for by type or by name.
/// </summary>
public class SingleManager
{
    static readonly SingleManager instance = new SingleManager();

    readonly Dictionary<Type, object> objects = new Dictionary<Type, object>();

    public static SingleManager Instance
    {
        get
        {
            return instance;
        }
    }

    public T getInstance<T>() where T : class
    {
        return (T)get(typeof(T));
    }

    /// <summary>
    /// The instance of the game's type of that full name; null when there is no such type.
    /// </summary>
    public object getObj(string typeName)
    {
        Type type = typeof(SingleManager).Assembly.GetType(typeName);
        if (type == null)
        {
            UnityEngine.Debug.LogError("SingleManager: no type " + typeName);
            return null;
        }
        return get(type);
    }

    /// <summary>
    /// Drops every instance, for a fresh start: each is made again when next asked for.
    /// </summary>
    public void clear()
    {
        objects.Clear();
    }

    object get(Type type)
    {
        object obj;
        if (!objects.TryGetValue(type, out obj))
        {
            obj = Activator.CreateInstance(type, true);
            objects[type] = obj;
        }
        return obj;
    }
}
