using System.Collections;

/// <summary>
/// Base of the containers that keep their items in one list.
/// </summary>
public class MemorySpace
{
    public ArrayList space = new ArrayList();
}
