/// <summary>
/// The setting a SelectIterm toggles.
/// </summary>
public enum SelectName
{
    HighDetail,
    JumpResult,
    Music,
    SoundFx,
    Announcer,
    Continue
}
