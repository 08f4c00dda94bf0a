/// <summary>
/// What the battle is: its type decides how neighbours are counted (1: by slot number, else by column).
/// </summary>
public class BattleData
{
    public int battleType;
}
