using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Looks up dialogues by name among child objects.
/// </summary>
public class DialogueManager : MonoBehaviour
{
    public List<DialogueScript> Dialogues;

    // Use this for initialization
    void Start()
    {
        Dialogues = GetComponentsInChildren<DialogueScript>().ToList();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public DialogueScript GetDialogueById(string dialogueId)
    {
        // Returns the first match, or null when no dialogue has that name.
        return Dialogues.FirstOrDefault(x => x.dialogueName ==  dialogueId);
    }
}
