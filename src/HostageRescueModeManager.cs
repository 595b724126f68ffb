/// <summary>
/// Keeps the chosen HostageRescue level in one static field, starting at 1.
/// </summary>
public class HostageRescueModeManager
{
    public static int curSelectLevel = 1;
}
