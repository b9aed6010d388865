/// <summary>
/// Four smoothing options: SMOOTHALL, SMOOTHNONE, SMOOTHSIDES and SMOOTHSEGS.
/// </summary>
public enum MegaHoseSmooth
{
    SMOOTHALL,
    SMOOTHNONE,
    SMOOTHSIDES,
    SMOOTHSEGS
}
