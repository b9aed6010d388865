/// <summary>
/// Two handle types to choose between: Position or Free.
/// </summary>
public enum MegaHandleType
{
    Position,
    Free
}
