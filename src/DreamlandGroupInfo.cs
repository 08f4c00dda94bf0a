/// <summary>
/// A bracket node of a group of 32 players, or of the finals (group 5, 4 players). The players come
/// first; each later round's node is the match of two nodes of the round before and holds its winner
/// once it has ended.
/// </summary>
public class DreamlandGroupInfo
{
    /// <summary>
    /// The card a player shows on the champion node: {sid,dress,evo,sur,skin}, skin 0 for none.
    /// </summary>
    public class ShowCard
    {
        public int sid;
        public int dressSid;
        public int evoLevel;
        public int surLevel;
        private int skinSid;

        public ShowCard(ErlType[] f)
        {
            sid = StringKit.toInt(f[0].getValueString());
            dressSid = StringKit.toInt(f[1].getValueString());
            evoLevel = StringKit.toInt(f[2].getValueString());
            surLevel = StringKit.toInt(f[3].getValueString());
            skinSid = StringKit.toInt(f[4].getValueString());
        }

        public int getSkinSid()
        {
            return skinSid;
        }
    }

    public int index;
    public int group;
    public string uid = string.Empty;
    public string userName;
    public string serverName;
    public string replayUid = string.Empty;
    public ShowCard showCard;
    private DreamlandGroupInfo[] points;

    public DreamlandGroupInfo(int group, int index, DreamlandGroupInfo[] points)
    {
        this.group = group;
        this.index = index;
        this.points = points;
    }

    /// <summary>
    /// A listed node: {index,uid,name,server,replay uid}, and the shown card as a sixth.
    /// </summary>
    public void parse(ErlType[] f)
    {
        uid = f[1].getValueString();
        userName = f[2].getValueString();
        serverName = f[3].getValueString();
        replayUid = f[4].getValueString();
        if (f.Length > 5)
        {
            showCard = new ShowCard((f[5] as ErlArray).Value);
        }
    }

    public bool isMe()
    {
        return uid == UserManager.Instance.self.uid;
    }

    public bool isHaveUser()
    {
        return uid != string.Empty;
    }

    /// <summary>
    /// The player went on to the node of the next round.
    /// </summary>
    public bool isWin()
    {
        DreamlandGroupInfo son = getSonPoint();
        return isHaveUser() && son != null && son.uid == uid;
    }

    public bool isEndMatch()
    {
        return isHaveUser();
    }

    public bool isReplay()
    {
        return replayUid != string.Empty;
    }

    public bool isCanGuess()
    {
        DreamlandManager dm = DreamlandManager.Instance;
        return dm.guessOpen && dm.getGuessUID() == string.Empty && !isEndMatch() && getFatherPoint(0).isHaveUser() && getFatherPoint(1).isHaveUser();
    }

    /// <summary>
    /// A raise on the guess: the match is open and one of its players is the one guessed on.
    /// </summary>
    public bool isCanJiaZhu(string guessUid)
    {
        return DreamlandManager.Instance.guessOpen && guessUid != string.Empty && !isEndMatch()
            && (getFatherPoint(0).uid == guessUid || getFatherPoint(1).uid == guessUid);
    }

    public int getGroupRound()
    {
        return getRound(32);
    }

    public int getFinalsRound()
    {
        return getRound(4);
    }

    /// <summary>
    /// Round r holds players >> r nodes; the next round starts at 2 * players - (players >> r).
    /// </summary>
    private int getRound(int players)
    {
        int r = 0;
        while ((players >> r) > 1 && index >= 2 * players - (players >> r))
        {
            r++;
        }
        return r;
    }

    private int start(int round)
    {
        int players = group == 5 ? 4 : 32;
        return 2 * players - (2 * players >> round);
    }

    private int round()
    {
        return group == 5 ? getFinalsRound() : getGroupRound();
    }

    /// <summary>
    /// The node of the round before that feeds this match: side 0 the upper, 1 the lower.
    /// </summary>
    public DreamlandGroupInfo getFatherPoint(int side)
    {
        int r = round();
        return points[start(r - 1) + 2 * (index - start(r)) + side];
    }

    private DreamlandGroupInfo getSonPoint()
    {
        int r = round();
        int son = start(r + 1) + (index - start(r)) / 2;
        return son < points.Length ? points[son] : null;
    }
}
