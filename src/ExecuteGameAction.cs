/// <summary>
/// Payload passed to game actions, carrying an NPC or map item id.
/// </summary>
public class ExecuteGameAction
{
    public string NpcId;
}
