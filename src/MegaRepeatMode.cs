/// <summary>
/// Four repeat behaviours: Loop, Clamp, PingPong, or None.
/// </summary>
public enum MegaRepeatMode
{
    Loop,
    Clamp,
    PingPong,
    None
}
