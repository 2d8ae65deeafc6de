/// <summary>
/// Payload naming the NPC now in range, or null after leaving.
/// </summary>
public class NpcInRangeEvent
{
    public NpcScript NpcInRange { get; set; }

}
