/// <summary>
/// Saved under CurMode as its number: LevelMode 0, BreakBomb 1, HostageRescue 2, CompetitiveMode 3,
/// ZombieMode 4.
/// </summary>
public enum GameMode
{
    LevelMode,
    BreakBomb,
    HostageRescue,
    CompetitiveMode,
    ZombieMode
}
