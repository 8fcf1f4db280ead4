/// <summary>
/// The panels under the Canvas; each panel's GameObject carries one of these names.
/// </summary>
public enum PanelName
{
    StartImage,
    Hint,
    Answer
}
