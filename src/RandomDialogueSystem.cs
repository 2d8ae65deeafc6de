using System.Linq;

using UnityEngine;

/// <summary>
/// Picks one of the active candidate nodes at random.
/// </summary>
public class RandomDialogueSystem : DynamicDialogueSystem
{
    public DynamicDialogueSystem[] AvailablePhrases;

    public override DynamicDialogueSystem GetValidDialogue()
    {
        var validDialogues = AvailablePhrases.Where(x => x.ActivePhrases).ToList();

        var maxValue = validDialogues.Count;

        // Integer Random.Range excludes the upper bound, so with 3 candidates it yields 0 to 2;
        // with none it yields 0, and no node (null) is given.
        var number = Random.Range(0, maxValue);

        return validDialogues.ElementAtOrDefault(number);
    }
}
