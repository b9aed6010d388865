/// <summary>
/// Five loft rule kinds: Start, End, Filler, Regular and Placed.
/// </summary>
public enum MegaLoftRuleType
{
    Start,
    End,
    Filler,
    Regular,
    Placed
}
