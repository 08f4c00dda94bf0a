/// <summary>
/// An invite to a brotherhood, {brothers id, inviter uid, is world (1 sent to all, 0 to the player)}: what AccessApplyInvite answers.
/// </summary>
public class BrothersInviteInfo
{
    public string brothersId;
    public string uid;
    public int isWorld;

    public void parse(ErlArray array)
    {
        brothersId = array.Value[0].getValueString();
        uid = array.Value[1].getValueString();
        isWorld = StringKit.toInt(array.Value[2].getValueString());
    }
}
