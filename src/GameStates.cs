/// <summary>
/// Enumerador que enumera os estados do jogo
/// </summary>
public enum GameStates {

    /// <summary>
    /// NONE is 0, the default value of an unset GameStates field.
    /// </summary>
    NONE,
    GAME_TIP,
    GAME_PLAY,
    GAME_OVER,
    GAME_WON,
    GAME_PAUSED
}
