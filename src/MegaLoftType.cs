/// <summary>
/// Thirteen loft kinds, spanning simple, complex, clone, scatter and multi-material variants.
/// </summary>
public enum MegaLoftType
{
    Simple,
    Complex,
    Clone,
    CloneRules,
    CloneSimple,
    CloneSpline,
    CloneSplineRules,
    CloneSplineSimple,
    Scatter,
    ScatterSimple,
    ScatterSpline,
    MultiMaterial,
    MultiMaterialComplex
}
