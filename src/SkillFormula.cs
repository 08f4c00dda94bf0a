/// <summary>
/// Holds a formula's data transmitter, which getDataTransmitter returns as set.
/// </summary>
public class SkillFormula
{
    public DataTransmitter dataTransmitter;

    public DataTransmitter getDataTransmitter()
    {
        return dataTransmitter;
    }
}
