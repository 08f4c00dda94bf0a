/// <summary>
/// Parses a '|'-separated config row: field 1 is the name, field 2 the effect and field 3 the Affix
/// enum number.
/// </summary>
public class AddMagicAffixSample : Sample
{
	public string name;
	public string effect;
	public Affix affixName;

	public AddMagicAffixSample()
	{
	}
	
	public override void parse(int sid, string str)
	{
		this.sid = sid;
		string[] arr = str.Split('|');
		name = arr[1];
		effect = arr[2];
		affixName = (Affix)StringKit.toInt(arr[3]);
	}
}
