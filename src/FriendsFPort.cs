using System.Collections.Generic;

/// <summary>
/// Looks up players' profiles for the block list. Replies come back in the order of the requests,
/// so each request's callback waits in a queue for its own reply.
/// </summary>
public class FriendsFPort : BaseFPort
{
    private readonly Queue<CallBack> filterCallbacks = new Queue<CallBack>();

    /// <summary>
    /// Asks for a player's profile (type 0: target is a uid).
    /// </summary>
    public void findFriendFilter(int type, string target, CallBack callback)
    {
        filterCallbacks.Enqueue(callback);
        ErlKVMessage message = new ErlKVMessage("/yxzh/friends_port/find_friend_filter");
        message.addValue("type", new ErlInt(type));
        message.addValue("target", new ErlString(target));
        access(message);
    }

    public override void read(ErlKVMessage message)
    {
        CallBack callback = filterCallbacks.Dequeue();
        CheckValue(message, value =>
        {
            FilterPlayerManagerment.Instance.addFilterPlayerInfo(value);
            if (callback != null)
            {
                callback();
            }
        });
    }
}
