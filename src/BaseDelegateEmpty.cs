/// <summary>
/// Event with no arguments, used by the game-to-UI events and the Esc stack.
/// </summary>
public delegate void BaseDelegateEmpty();
