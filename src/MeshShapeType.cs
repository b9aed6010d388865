/// <summary>
/// Four mesh shape kinds: Fill, Tube, Box and Ribbon.
/// </summary>
public enum MeshShapeType
{
    Fill,
    Tube,
    Box,
    Ribbon
}
