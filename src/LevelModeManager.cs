/// <summary>
/// Keeps the chosen LevelMode level in one static field, starting at 1.
/// </summary>
public class LevelModeManager
{
    public static int curSelectLevel = 1;
}
