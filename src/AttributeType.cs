/// <summary>
/// The attribute names that CardBaseAttribute reads from "type,value" text.
/// </summary>
public class AttributeType
{
    public const string hp = "hp";
    public const string attack = "attack";
    public const string defense = "defense";
    public const string magic = "magic";
    public const string agile = "agile";
}
