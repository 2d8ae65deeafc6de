/*
 * Shows and hides the dialogue box for conversations. StartConversation looks up a dialogue by id,
 * takes its text from a dynamic phrase node or from its plain content, and fires the dialogue's
 * start event. EndConversation hides the box and fires the completion and presented events for
 * whatever was active. IsActive is true while a conversation is showing, and InvokeAction closes
 * an active one.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class ConversationManager : MonoBehaviour
{
    public UnityEvent<ConversationStarted> _conversationStarted;
    public UnityEvent<ConversationEnded> _conversationEnded;

    public Image renderer;

    public DialogueManager dialogueManager;
    public Text textControl;

    public bool IsActive;

    private DialogueScript ActiveDialogue;

    private DynamicDialogueSystem ActiveDynamicDialogue;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void StartConversation(ConversationStarted conversationStartedEvent)
    {
        // A null event or an empty id is a request to hide the box, and the same flag decides both
        // visibility and whether a dialogue is loaded.
        var result = !string.IsNullOrEmpty(conversationStartedEvent?.ConversationId);

        renderer.enabled = result;
        textControl.enabled = result;

        if (result)
        {
            var dialogue = dialogueManager.GetDialogueById(conversationStartedEvent.ConversationId);

            // Null when the dialogue is not dynamic or its chain yields no node; then GetContent
            // supplies the text.
            var dynamicDialogue = dialogue.GetValidDynamicDialogue();

            ActiveDialogue = dialogue;

            dialogue.OnConversationStarted?.Invoke(new ExecuteGameAction { NpcId = conversationStartedEvent.NpcId });

            if (dynamicDialogue != null)
            {
                textControl.text = dynamicDialogue.GetPhrase();

                // Kept so EndConversation can fire this node's OnDialoguePresented.
                ActiveDynamicDialogue = dynamicDialogue;
            }
            else
            {
                textControl.text = dialogue.GetContent();
            }

            IsActive = true;
        }
        else
        {
            textControl.text = "";
        }
    }

    public void EndConversation(ConversationEnded conversationEnded)
    {
        renderer.enabled = false;
        textControl.enabled = false;

        IsActive = false;

        if (ActiveDialogue != null)
        {
            // Cleared after firing so each dialogue reports completion only once.
            ActiveDialogue.OnConversationCompleted.Invoke(new ExecuteGameAction());
            ActiveDialogue = null;
        }

        if (ActiveDynamicDialogue != null)
        {
            ActiveDynamicDialogue.OnDialoguePresented?.Invoke(new ExecuteGameAction());
            ActiveDynamicDialogue = null;
        }
    }

    public void InvokeAction(InvokeActionEvent invokeAction)
    {
        // An action press during a conversation closes it rather than advancing it.
        if (IsActive)
        {
            EndConversation(new ConversationEnded());
        }
    }
}
