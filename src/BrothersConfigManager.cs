using System.Collections.Generic;

/// <summary>
/// The brotherhood's state from BrothersFPort: its info, the invites, the shared storage and who stands where in the dungeon.
/// </summary>
public class BrothersConfigManager
{
    public BrothersInfo ServerInfo;
    public List<BrothersInviteInfo> inviteList = new List<BrothersInviteInfo>();
    /// <summary>The shared storage's props, sid to number.</summary>
    public Dictionary<int, int> storProps = new Dictionary<int, int>();
    /// <summary>The dungeon's positions, each with the uids standing there.</summary>
    public Dictionary<int, List<string>> battleInfo = new Dictionary<int, List<string>>();

    public static BrothersConfigManager Instance
    {
        get { return SingleManager.Instance.getInstance<BrothersConfigManager>(); }
    }

    public void initInviteInfo()
    {
        inviteList.Clear();
    }

    public void addInviteInfo(BrothersInviteInfo info)
    {
        inviteList.Add(info);
    }

    /// <summary>
    /// The storage's props, {{sid,num}...}, in place of those held before.
    /// </summary>
    public void parseStorProp(ErlArray array)
    {
        storProps.Clear();
        foreach (ErlType item in array.Value)
        {
            ErlType[] prop = (item as ErlArray).Value;
            storProps[StringKit.toInt(prop[0].getValueString())] = StringKit.toInt(prop[1].getValueString());
        }
    }

    public void initBattleInfo()
    {
        battleInfo.Clear();
    }

    public void updateBattleInfo(int pos, List<string> uids)
    {
        battleInfo[pos] = uids;
    }
}
