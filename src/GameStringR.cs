/// <summary>
/// Holds fixed message text in one static string.
/// </summary>
public static class GameStringR
{
    public static string cantBuyBullet = "Buy this weapon before its clips.";
}
