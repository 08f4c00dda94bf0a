/*
 * Keeps one port per type in a dictionary. The generic lookup and the name lookup both go through
 * the private lookup, which makes a port on the first request and returns that same port on every
 * later one.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Gives one instance per port type, by type or by type name.
/// </summary>
public class FPortManager
{
    private readonly Dictionary<Type, BaseFPort> ports = new Dictionary<Type, BaseFPort>();

    public static FPortManager Instance
    {
        get { return SingleManager.Instance.getInstance<FPortManager>(); }
    }

    public T getFPort<T>() where T : BaseFPort
    {
        return getFPort(typeof(T)) as T;
    }

    public BaseFPort getFPort(string name)
    {
        Type type = typeof(BaseFPort).Assembly.GetType(name);
        // The name must be the full type name, and the type must be in BaseFPort's assembly; an
        // unknown name gives null.
        return type == null ? null : getFPort(type);
    }

    private BaseFPort getFPort(Type type)
    {
        BaseFPort port;
        if (!ports.TryGetValue(type, out port))
        {
            // Activator needs a parameterless constructor, so a port type without one throws here.
            port = (BaseFPort)Activator.CreateInstance(type);
            ports[type] = port;
        }
        return port;
    }
}
