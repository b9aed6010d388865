/// <summary>
/// Three planar modes to choose from: Normal, Local or World.
/// </summary>
public enum MegaPlanarMode
{
    Normal,
    Local,
    World
}
