/// <summary>
/// Action name and parameter, such as "talk" with an NPC id, sent to quests.
/// </summary>
public class GameActionHandledEvent
{
    public string Action;
    public string Parameter;
}
