/// <summary>
/// When executed, immediately destroys every NpcScript whose NpcId and every MapItemAction whose
/// Code equals the event's NpcId, so all duplicates sharing that id vanish.
/// </summary>
public class CharacterDisapear : BaseAction
{
    public override void Execute(ExecuteGameAction executeGameAction)
    {
        foreach (var i in FindObjectsOfType<NpcScript>())
        {
            if (i.NpcId == executeGameAction.NpcId)
            {
                DestroyImmediate(i.gameObject);
            }
        }

        foreach (var i in FindObjectsOfType<MapItemAction>())
        {
            if (i.Code == executeGameAction.NpcId)
            {
                DestroyImmediate(i.gameObject);
            }
        }
    }
}
