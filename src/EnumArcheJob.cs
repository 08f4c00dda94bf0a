/// <summary>
/// A unison skill rule's job (the unison skill table's job column); 0 is no job.
/// </summary>
public enum EnumArcheJob
{
    ARCHE_POWER_JOB = 1,
    ARCHE_MAGIC_JOB = 2,
    ARCHE_AGILE_JOB = 3,
    ARCHE_ASSIST_COUNTER_ATTACK_JOB = 4,
}
