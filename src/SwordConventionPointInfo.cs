/// <summary>
/// 剑会阵容信息
/// </summary>
public class SwordConventionPointInfo
{
    /// <summary>
    /// reportID
    /// </summary>
    public long BatttleReportID = -1;

    /// <summary>
    /// 编号
    /// </summary>
    public int Id;
    /// <summary>
    /// 胜负
    /// </summary>
    public bool IsVictory;
    /// <summary>
    /// 卡牌
    /// </summary>
    public Card[] Cards;
    /// <summary>
    /// 异宠
    /// </summary>
    public Card[] Beasts;
    /// <summary>
    /// 阵容合体技
    /// </summary>
    public Skill UnionSkill;
    /// <summary>
    /// 当前支持铜钱数
    /// </summary>
    public int CurrentSupportNum;
    /// <summary>
    /// 支持的赔率
    /// </summary>    
    private int _supportRate;
    /// <summary>
    /// 阵法配置
    /// </summary>
    public SwordConventionFormationSample FormationSample;

    /// <summary>
    /// 单个战报构造函数
    /// </summary>    
    public SwordConventionPointInfo(int id, bool victory, long battleReport)
    {
        // Report-only entries have no formation, so Cards, Beasts and UnionSkill stay null.
        // GetCombat returns ????, FormationID is -1 and MainCard is null.
        Id = id;
        IsVictory = victory;
        BatttleReportID = battleReport;
    }

    /// <summary>
    /// 阵法构造函数
    /// </summary>
    public SwordConventionPointInfo(int id, bool victory, SwordConventionFormationSample formation)
    {
        Id = id;
        IsVictory = victory;
        FormationSample = formation;
        // A null formation leaves the lineup unbuilt, with the same results as the report
        // constructor.
        if (formation == null)
        {
            return;
        }

        int cardsCount = FormationSample.CardIDs.Length;
        Cards = new Card[cardsCount];
        Beasts = new Card[cardsCount];
        for (int i = 0; i < cardsCount; i++)
        {
            // Each CardIDs row is read as card id, level and stars, in the order the sample's
            // parse stores them.
            Cards[i] = CardManagerment.Instance.createCard(FormationSample.CardIDs[i][0], 20/* 掌教无法选择*/);
            Cards[i].setLevel(FormationSample.CardIDs[i][1]);
            Cards[i].updateStars(FormationSample.CardIDs[i][2]);
        }

        cardsCount = FormationSample.BeastIDs.Length;
        Beasts = new Card[cardsCount];
        for (int i = 0; i < cardsCount; i++)
        {
            // Beasts are built from the parallel BeastIDs and BeastLevels arrays.
            Beasts[i] = CardManagerment.Instance.createCard(FormationSample.BeastIDs[i]);
            Beasts[i].setLevel(FormationSample.BeastLevels[i]);
        }

        // The union skill is built whenever a formation exists.
        UnionSkill = SkillManagerment.Instance.createSkill(FormationSample._unionSkillID);
        UnionSkill.setLevel(FormationSample._unionSkillLevel);
    }

    /// <summary>
    /// 支持的赔率(乘以100000转换为int)
    /// </summary>
    public float SupportRate
    {
        // The stored integer times the manager's CentRate. RawSupportRate below reads and writes
        // the unscaled value.
        get { return _supportRate * SwordConventionManagement.Instance.CentRate; }
    }
    /// <summary>
    /// 支持的赔率(乘以100000转换为int)
    /// </summary>
    public int RawSupportRate
    {
        get { return _supportRate; }
        set { _supportRate = value; }
    }

    public Card MainCard
    {
        // The middle card of the lineup: index 2 with five cards, and also index 2 with four
        // cards.
        get { return Cards != null ? Cards[Cards.Length / 2] : null; }
    }

    /// <summary>
    /// 阵法ID
    /// </summary>
    public int FormationID
    {
        // The formation sample's sid, or -1 when no formation was given.
        get { return FormationSample != null ? FormationSample.sid : -1; }
    }

    /// <summary>
    /// allowQM表示可以输出'?'字符
    /// </summary>
    public string GetCombat(bool allowQM = false)
    {
        // Without a formation the combat is shown as ????; otherwise it is the parsed CombatValue.
        if (FormationSample == null)
        {
            return "????";
        }

        return FormationSample.CombatValue.ToString();
    }

    /// <summary>
    /// 获得基础套装
    /// </summary>
    /// <param name="card"></param>
    /// <returns></returns>
    public CardEquipInfo GetCardEquipInfo(Card card)
    {
        // Finds the card by reference and uses its position to pick the suit id parsed at the same
        // index. A card not in this lineup gives null.
        for (int i = 0; i < Cards.Length; i++)
        {
            if (Cards[i] == card)
            {
                return SwordConventionManagement.Instance.GetCardEquipInfo(FormationSample.SuitIDs[i]);
            }
        }

        return null;
    }
}
