/// <summary>
/// One row of ChessAttrWindow: a piece at the level the player holds it (level 0, its base values, when not held).
/// </summary>
public class ChessAttrPrefab : MonoBase
{
    public UILabel chessName;
    public UILabel subtitle;
    public UILabel hp;
    public UILabel attack;
    public UILabel defense;
    public UILabel magic;
    public UILabel agile;
    public UILabel addDamage;
    public UILabel subDamage;

    public void setData(ChessSample sample)
    {
        int level;
        ChessManagerment.Instance.levels.TryGetValue(sample.sid, out level);
        CardBaseAttribute attr = sample.getTotalAttributeByLevel(level);
        chessName.text = sample.chessName;
        subtitle.text = sample.subtitle;
        hp.text = attr.hp.ToString();
        attack.text = attr.attack.ToString();
        defense.text = attr.defecse.ToString();
        magic.text = attr.magic.ToString();
        agile.text = attr.agile.ToString();
        addDamage.text = sample.getAddDamageValue(level).ToString();
        subDamage.text = sample.getSubDamageValue(level).ToString();
    }
}
