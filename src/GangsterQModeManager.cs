public class GangsterQModeManager
{
    /// <summary>The enemy count of a competitive game, at least 2.</summary>
    public static int eCount = 4;
    /// <summary>The enemies' skill, 0 to 100.</summary>
    public static int ai = 50;
}
