/// <summary>
/// These are the states set through GameR.SetGameState; MenuFps1 sets MENU and UIAnimation sets
/// EXIT.
/// </summary>
public enum GameState
{
    WEAPON,
    SHOP2,
    SETTING,
    RANK,
    LEVEL,
    PROGRESS,
    MENU,
    EXIT
}
