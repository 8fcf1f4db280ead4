/// <summary>
/// The event codes that EventCenter keys its listeners on.
/// </summary>
public enum EventType
{
}
