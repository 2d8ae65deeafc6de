/// <summary>
/// Payload naming the map item now in range, or null.
/// </summary>
public class MapItemInRange
{
    public MapItemAction MapItem;
}
