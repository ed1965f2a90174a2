/// <summary>
/// Event with an int, used for the gold paid by a rewarded video.
/// </summary>
public delegate void BaseDelegateInt(int value);
