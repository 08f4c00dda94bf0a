/// <summary>
/// The player's friends: the friend requests that the login gives.
/// </summary>
public class FriendsManagerment
{
    /// <summary>
    /// Starts as an empty array, so getRequestFriendList gives an empty array rather than null
    /// before the login's list is parsed.
    /// </summary>
    private FriendInfo[] requestFriends = new FriendInfo[0];

    public static FriendsManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<FriendsManagerment>(); }
    }

    public void parseRequestFriends(ErlArray array)
    {
        // Each parse replaces the whole list. Every element of the array is read as one {uid,
        // name, level, vip, head icon} term.
        requestFriends = new FriendInfo[array.Value.Length];
        for (int i = 0; i < requestFriends.Length; i++)
        {
            requestFriends[i] = new FriendInfo();
            requestFriends[i].parseArray(array.Value[i] as ErlArray);
        }
    }

    public FriendInfo[] getRequestFriendList()
    {
        return requestFriends;
    }
}
