/// <summary>
/// The login. Its reply carries the player's start data, one key for each part that keeps it.
/// </summary>
public class LoginFPort : BaseFPort
{
    private CallBack callback;

    public void login(CallBack callback)
    {
        this.callback = callback;
        access(new ErlKVMessage("/yxzh/login_port/login"));
    }

    public override void read(ErlKVMessage message)
    {
        base.read(message);
        User user = new User();
        user.parse(message.getValue("user") as ErlArray);
        UserManager.Instance.self = user;
        ErlArray battle = message.getValue("battle") as ErlArray;
        if (battle != null)
        {
            user.parseBattle(battle);
        }
        ServerTimeKit.setServerTime(StringKit.toLong((message.getValue("time") as ErlType).getValueString()));
        ErlType guide = message.getValue("guide") as ErlType;
        if (guide != null)
        {
            GuideManager.Instance.guideSid = StringKit.toInt(guide.getValueString());
        }
        ErlArray pve = message.getValue("pve") as ErlArray;
        if (pve != null)
        {
            user.parsePvE(pve);
        }
        ErlArray army = message.getValue("army") as ErlArray;
        if (army != null)
        {
            ArmyManager.Instance.parse(army);
        }
        ErlArray requests = message.getValue("friend_request") as ErlArray;
        if (requests != null)
        {
            FriendsManagerment.Instance.parseRequestFriends(requests);
        }
        ErlArray props = message.getValue("props") as ErlArray;
        if (props != null)
        {
            StorageManagerment.Instance.parseProps(props);
        }
        ErlArray pets = message.getValue("pets") as ErlArray;
        if (pets != null)
        {
            StorageManagerment.Instance.parsePets(pets);
        }
        ErlArray guild = message.getValue("guild") as ErlArray;
        if (guild != null)
        {
            GuildManagerment.Instance.parseGuild(guild);
        }
        ErlArray equips = message.getValue("equips") as ErlArray;
        if (equips != null)
        {
            StorageManagerment.Instance.parseEquips(equips);
        }
        ErlArray heroRoads = message.getValue("hero_road") as ErlArray;
        if (heroRoads != null)
        {
            HeroRoadManagerment.Instance.parse(heroRoads);
        }
        ErlType online = message.getValue("online_time") as ErlType;
        if (online != null)
        {
            ServerTimeKit.onlineTime = StringKit.toInt(online.getValueString());
        }
        ErlArray godVsDevil = message.getValue("god_vs_devil") as ErlArray;
        if (godVsDevil != null)
        {
            GodVsDevilManagement.Instance.parse(godVsDevil);
        }
        ErlArray campDonate = message.getValue("camp_donate") as ErlArray;
        if (campDonate != null)
        {
            CampManagerment.Instance.parseDonate(campDonate);
        }
        ErlType campExploit = message.getValue("camp_exploit") as ErlType;
        if (campExploit != null)
        {
            CampManagerment.Instance.exploit = StringKit.toInt(campExploit.getValueString());
        }
        ErlArray pictures = message.getValue("picture") as ErlArray;
        if (pictures != null)
        {
            PictureManagerment.Instance.parse(pictures);
        }
        ErlArray conquests = message.getValue("hero_road_conquest") as ErlArray;
        if (conquests != null)
        {
            HeroRoadManagerment.Instance.parseConquest(conquests);
        }
        ErlArray dreamland = message.getValue("dreamland") as ErlArray;
        if (dreamland != null)
        {
            DreamlandManager.Instance.parseMassInfo(dreamland);
        }
        // SwordConvention: how many of each exchange were used.
        ErlArray exchange = message.getValue("exchange") as ErlArray;
        if (exchange != null)
        {
            ExchangeManagerment.Instance.parse(exchange);
        }
        // FormationSoul: the player's spirits, and the sids of those placed in the formation
        ErlArray formationSouls = message.getValue("formation_souls") as ErlArray;
        if (formationSouls != null)
        {
            StorageManagerment.Instance.parseFormationSouls(formationSouls);
        }
        ErlArray soulPositions = message.getValue("formation_soul_position") as ErlArray;
        if (soulPositions != null)
        {
            FormationSoulManagerment.Instance.parsePositions(soulPositions);
        }
        if (callback != null)
        {
            callback();
        }
    }
}
