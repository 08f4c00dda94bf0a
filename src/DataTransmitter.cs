/// <summary>
/// Carries a skill's data from the fighter that cast it.
/// </summary>
public class DataTransmitter
{
    public CharacterData source;

    public CharacterData getSource()
    {
        return source;
    }
}
