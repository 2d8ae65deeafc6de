/// <summary>
/// Dialogue node that is valid only while the ActivePhase of the quest whose Code equals QuestName
/// matches Phase; otherwise the request passes to NextDialogueSystem.
/// </summary>
public class QuestPhaseRestrictedDialogue : DynamicDialogueSystem
{
    public string QuestName;
    public int Phase;
    public QuestManager QuestManager;
    public DynamicDialogueSystem NextDialogueSystem;
    public string Phrase;
    public override DynamicDialogueSystem GetValidDialogue()
    {
        if (QuestManager.GetQuest(QuestName).ActivePhase == Phase)
        {
            return this;
        }

        return NextDialogueSystem.GetValidDialogue();
    }

    public override string GetPhrase()
    {
        return Phrase;
    }
}
