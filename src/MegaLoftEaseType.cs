/// <summary>
/// Ten easing choices, from Sine through Back, plus Square and Lerp.
/// </summary>
public enum MegaLoftEaseType
{
    Sine,
    Expo,
    Circ,
    Quad,
    Cubic,
    Quart,
    Quint,
    Back,
    Square,
    Lerp
}
