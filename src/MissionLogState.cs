/// <summary>
/// Mission log entry tones; POSITIVE is first and so the zero default.
/// </summary>
public enum MissionLogState
{
    POSITIVE, NEGATIVE, SPECIAL, NULL
}
