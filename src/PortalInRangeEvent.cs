/// <summary>
/// Payload naming the portal now in range, or null after leaving.
/// </summary>
public class PortalInRangeEvent
{
    public PortalScript Portal;
}
