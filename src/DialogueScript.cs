/*
 * Holds one dialogue's data: its lookup name, plain content, start and completion events, and an
 * optional dynamic phrase chain. When IsDynamicDialogue is set, both the phrase node and the text
 * come from DialogueSystem, and otherwise content is used. NotifyConversation reports a "talk"
 * action for NpcId to the quest manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
public class DialogueScript : UnityEngine.MonoBehaviour
{
    public string dialogueName;
    public string content;


    public UnityEvent<ExecuteGameAction> OnConversationStarted;
    public UnityEvent<ExecuteGameAction> OnConversationCompleted;

    public List<BaseAction> Actions;
   
    public bool IsDynamicDialogue;
    public DynamicDialogueSystem DialogueSystem;
    public string NpcId;
    public QuestManager QuestManager;

    public void NotifyConversation(ExecuteGameAction gameAction)
    {
        QuestManager.HandleAction(new GameActionHandledEvent { Action = "talk", Parameter = NpcId });
    }

    // Use this for initialization
    void Start()
    {
        Actions = GetComponentsInChildren<BaseAction>().ToList();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public DynamicDialogueSystem GetValidDynamicDialogue()
    {
        if (!IsDynamicDialogue)
        {
            return null;
        }

        return DialogueSystem.GetValidDialogue();       
    }

    public string GetContent()
    {
        if (!IsDynamicDialogue)
        {
            return content;
        }

        // For a dynamic dialogue, the fallback text comes from the head of its chain.
        return DialogueSystem.GetPhrase();
    }
}
