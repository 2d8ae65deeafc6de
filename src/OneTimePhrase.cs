/// <summary>
/// Dialogue node that gives its phrase once: GetPhrase marks it used, and after that both
/// GetValidDialogue and GetPhrase defer to Next.
/// </summary>
public class OneTimePhrase : DynamicDialogueSystem
{
    public string Phrase;
    public bool AlreadyUsed;
    public DynamicDialogueSystem Next;

    public override DynamicDialogueSystem GetValidDialogue()
    {
        if (AlreadyUsed)
        {
            return Next.GetValidDialogue();
        }

        return this;
    }

    public override string GetPhrase()
    {
        if (AlreadyUsed)
        {
            return Next.GetPhrase();
        }

        AlreadyUsed = true;

        return Phrase;
    }
}
