/// <summary>
/// Enumerador que enumera os sons que possui no jogo.
/// </summary>
public enum GameSounds
{
    /// <summary>
    /// Values count up from HIT = 0, so inserting an entry shifts every later value.
    /// </summary>
    HIT = 0,
    DIE,
    EXPLOSION,
    COIN,
    PANEL,
    MISSION,
    OPTIONS,
    BUY,
    CLICK,
    ERROR,
    APPLY,
    SPLASHSCREEN,
    SAVE,
    AJUST,
    SLOWMOTIONENTER,
    SLOWMOTIONEXIT,
    NOTIFICATION,
    OPENDOOR,
    CLOSEDOOR,
    ROBOTARM,
    MISSILELAUNCH,
    FIRE,
    FURY,
    YEAH,
    UHU,
    CLEAR_LEVEL,
    DONKEY_UNLOCKED,
    EVASION,
    EXPLOSION_SPACESHIP,
    FALL,
    GIRL,
    GLASS_BREAK,
    GLASS_HIT,
    NONE,
    KISS
}
