/// <summary>
/// Two named transition kinds to choose between: Move or Fade.
/// </summary>
public enum TransitionType
{
    Move,
    Fade
}
