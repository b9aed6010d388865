/// <summary>
/// Twenty named easing and interpolation choices, including bounce, spring, Clerp, Lerp and Nice.
/// </summary>
public enum MegaEaseType
{
    bounce,
    InSine,
    InOutSine,
    InOutExpo,
    InOutCirc,
    InQuad,
    OutQuad,
    InOutQuad,
    InOutCubic,
    InOutQuart,
    InQuint,
    OutQuint,
    InOutQuint,
    InBack,
    OutBack,
    InOutBack,
    spring,
    Clerp,
    Lerp,
    Nice
}
