/// <summary>
/// Two named image format options: Tga and Jpg.
/// </summary>
public enum IMGFormat
{
    Tga,
    Jpg
}
