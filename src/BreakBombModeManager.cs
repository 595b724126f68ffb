/// <summary>
/// Keeps the chosen BreakBomb level in one static field, starting at 1.
/// </summary>
public class BreakBombModeManager
{
    public static int curSelectLevel = 1;
}
