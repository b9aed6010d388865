/// <summary>
/// Two walk modes to choose between: Alpha or Distance.
/// </summary>
public enum MegaWalkMode
{
    Alpha,
    Distance
}
