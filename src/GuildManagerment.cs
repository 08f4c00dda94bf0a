/// <summary>
/// The player's guild, from the login; null without one.
/// </summary>
public class GuildManagerment
{
    private Guild guild;

    public static GuildManagerment Instance
    {
        get { return SingleManager.Instance.getInstance<GuildManagerment>(); }
    }

    public void parseGuild(ErlArray array)
    {
        guild = new Guild(array);
    }

    public Guild getGuild()
    {
        return guild;
    }
}
