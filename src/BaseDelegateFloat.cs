/// <summary>
/// Event with a float, used by the challenge-mode judge events.
/// </summary>
public delegate void BaseDelegateFloat(float value);
