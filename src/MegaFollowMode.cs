/// <summary>
/// Two follow modes to choose between: Alpha or Distance.
/// </summary>
public enum MegaFollowMode
{
    Alpha,
    Distance
}
