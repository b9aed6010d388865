/// <summary>
/// Four rope kinds: Rope, Chain, Hose or Object.
/// </summary>
public enum MegaRopeType
{
    Rope,
    Chain,
    Hose,
    Object
}
