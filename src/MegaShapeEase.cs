/// <summary>
/// Two shape easing choices: Linear or Sine.
/// </summary>
public enum MegaShapeEase
{
    Linear,
    Sine
}
