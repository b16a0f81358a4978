/// <summary>
/// Daily task kinds, serializable; CompleteAll is first and so the zero default.
/// </summary>
[System.Serializable]
public enum DailyTask
{
    CompleteAll,
    CheckCommunity,
    GetTotalDamage,
    GetTotalDamageInOneTurn,
    UseSuper,
    PlayLevel,
    UseStamina,
    KillEnemies,
    CompleteMission,
    WatchAd,
    BreakBlocks,
    SpendCoin
}
