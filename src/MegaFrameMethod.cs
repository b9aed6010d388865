/// <summary>
/// Picks between the Old and New frame methods.
/// </summary>
public enum MegaFrameMethod
{
    Old,
    New
}
