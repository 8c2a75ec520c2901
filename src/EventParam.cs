/// <summary>
/// Holds one untyped value for listeners registered through EventManager.
/// </summary>
public class EventParam
{
    public object data;
}
