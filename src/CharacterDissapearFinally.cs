/// <summary>
/// Raises the NPC and map-item in-range events with empty payloads, like leaving a map item's
/// trigger.
/// </summary>
public class CharacterDissapearFinally : BaseAction
{
    public override void Execute(ExecuteGameAction executeGameAction)
    {
        FindObjectOfType<NpcManager>()._npcInRangeEvent.Invoke(new NpcInRangeEvent());
        FindObjectOfType<MapItemsManager>()._mapItemInRange.Invoke(new MapItemInRange());
    }
}
