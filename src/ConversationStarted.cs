/// <summary>
/// Payload asking ConversationManager to show a dialogue by id for an NPC.
/// </summary>
public class ConversationStarted
{
    public string ConversationId { get; set; }
    public string NpcId { get; set; }

}
