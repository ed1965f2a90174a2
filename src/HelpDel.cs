/// <summary>
/// Event that passes a help message from the game to the help tips.
/// </summary>
public delegate void HelpDel(HelpMsg msg);
