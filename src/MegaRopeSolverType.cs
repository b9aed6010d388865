/// <summary>
/// Chooses between two rope solver types: Euler or Verlet.
/// </summary>
public enum MegaRopeSolverType
{
    Euler,
    Verlet
}
