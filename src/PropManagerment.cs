/// <summary>
/// Shared singleton that makes a Prop for a sid, without checking the prop table.
/// </summary>
public class PropManagerment
{
    public static PropManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<PropManagerment>(); }
    }

    public Prop createProp(int sid)
    {
        return new Prop(sid);
    }
}
