/// <summary>
/// Serializable two-value mode choice between Loft and Path.
/// </summary>
[System.Serializable]
public enum MegaLoftColMode
{
    Loft,
    Path
}
