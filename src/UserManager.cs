public class UserManager
{
    /// <summary>
    /// The player, filled by the login.
    /// </summary>
    public User self;

    public static UserManager Instance
    {
        get { return SingleManager.Instance.getInstance<UserManager>(); }
    }
}
