/// <summary>
/// Three hose shape choices: Round, Rectangle and DSection.
/// </summary>
public enum MegaHoseType
{
    Round,
    Rectangle,
    DSection
}
