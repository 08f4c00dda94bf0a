/// <summary>
/// The login. Its reply carries the player's start data, one key for each part that keeps it.
/// </summary>
public class LoginFPort : BaseFPort
{
    /// <summary>
    /// Kept from login until the reply comes back; read runs it last, and skips it when it is null.
    /// </summary>
    private CallBack callback;

    public void login(CallBack callback)
    {
        this.callback = callback;
        access(new ErlKVMessage("/yxzh/login_port/login"));
    }

    public override void read(ErlKVMessage message)
    {
        base.read(message);
        // A new User replaces the current self on each login; the battle and pve entries below are
        // bound to this same object, so it must exist before the array is built.
        User user = new User();
        user.parse(message.getValue("user") as ErlArray);
        UserManager.Instance.self = user;
        ServerTimeKit.setServerTime(number(message, "time"));
        // A missing key reads as 0 through number, so online time, guide and exploit each fall
        // back to 0.
        ServerTimeKit.onlineTime = (int)number(message, "online_time");
        GuideManager.Instance.guideSid = (int)number(message, "guide");
        CampManagerment.Instance.exploit = (int)number(message, "camp_exploit");
        // Each part reads its own key, when the reply has it; the clock is set first.
        var parts = new (string key, CallBack<ErlArray> parse)[]
        {
            ("battle", user.parseBattle),
            ("pve", user.parsePvE),
            ("army", array => ArmyManager.Instance.parse(array)),
            ("friend_request", array => FriendsManagerment.Instance.parseRequestFriends(array)),
            ("props", array => StorageManagerment.Instance.parseProps(array)),
            ("pets", array => StorageManagerment.Instance.parsePets(array)),
            ("equips", array => StorageManagerment.Instance.parseEquips(array)),
            ("formation_souls", array => StorageManagerment.Instance.parseFormationSouls(array)),
            ("formation_soul_position", array => FormationSoulManagerment.Instance.parsePositions(array)),
            ("guild", array => GuildManagerment.Instance.parseGuild(array)),
            ("hero_road", array => HeroRoadManagerment.Instance.parse(array)),
            ("hero_road_conquest", array => HeroRoadManagerment.Instance.parseConquest(array)),
            ("picture", array => PictureManagerment.Instance.parse(array)),
            ("god_vs_devil", array => GodVsDevilManagement.Instance.parse(array)),
            ("camp_donate", array => CampManagerment.Instance.parseDonate(array)),
            ("dreamland", array => DreamlandManager.Instance.parseMassInfo(array)),
            ("exchange", array => ExchangeManagerment.Instance.parse(array)),
        };
        // Parts run in the array's order; a key the reply lacks, or whose value is not an
        // ErlArray, is skipped, and that manager is not touched.
        foreach (var part in parts)
        {
            ErlArray value = message.getValue(part.key) as ErlArray;
            if (value != null)
            {
                part.parse(value);
            }
        }
        // The callback runs only after every part the reply carries has been parsed.
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// A number of the reply; 0 when it has none.
    /// </summary>
    private long number(ErlKVMessage message, string key)
    {
        // A value that is absent or not an ErlType comes out null here and gives 0; otherwise its
        // text goes through StringKit.toLong, so a value whose text is "1500" gives 1500.
        ErlType value = message.getValue(key) as ErlType;
        return value == null ? 0 : StringKit.toLong(value.getValueString());
    }
}
