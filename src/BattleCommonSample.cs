/// <summary>
/// The battle's row of the "common" table: "sid|speeds", the play speeds as multipliers, e.g. "1,2,3".
/// </summary>
public class BattleCommonSample : Sample
{
    public float[] battlePlayMultiple;

    public override void parse(int sid, string str)
    {
        base.parse(sid, str);
        battlePlayMultiple = StringKit.toFloatArray(str.Split('|')[1]);
    }
}
