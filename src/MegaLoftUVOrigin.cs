/// <summary>
/// Two UV origin options: SplineStart or LoftStart.
/// </summary>
public enum MegaLoftUVOrigin
{
    SplineStart,
    LoftStart
}
