/// <summary>
/// Dialogue node that is always valid and always gives the same Phrase.
/// </summary>
public class StaticPhrase : DynamicDialogueSystem
{
    public string Phrase;

    public override DynamicDialogueSystem GetValidDialogue()
    {
        return this;
    }

    public override string GetPhrase()
    {
        return Phrase;
    }
}
