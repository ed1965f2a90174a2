/// <summary>
/// Paging direction of UI_PageChangeEffect.
/// </summary>
public enum UI_PageChangDirction
{
    horizontal,
    vertical
}
