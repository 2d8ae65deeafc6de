/// <summary>
/// Quest code and the phase it moved to after a phase completes.
/// </summary>
public class QuestUpdatedEvent
{
    public int Phase;
    public string Code;
}
