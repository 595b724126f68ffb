/// <summary>
/// Keeps the chosen ZombieMode level in one static field, starting at 1.
/// </summary>
public class ZombieQModeManager
{
    public static int curSelectLevel = 1;
}
