/*
 * Tracks the NPC in trigger range and shows its prompt or the first failing restrictor's message.
 * On an action press, an active NPC starts its conversation through ConversationManager and
 * reports a "talk" action for its NpcId to the quests. Whenever no NPC is in range, a start event
 * with a null id is sent, which ConversationManager treats as a request to hide the dialogue box.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class NpcManager : MonoBehaviour
{
    public UnityEvent<NpcInRangeEvent> _npcInRangeEvent;
    public NpcScript NpcInRange;

    public Text NpcInRangeIndicator;
    public ConversationManager ConversationManager;
    public QuestManager QuestManager;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetNpcInRange(NpcInRangeEvent npcEvent)
    {
        NpcInRange = npcEvent.NpcInRange;

        NpcInRangeIndicator.enabled = NpcInRange != null;

        if (NpcInRange != null)
        {
            NpcInRange.UpdateActive();

            if (NpcInRange.IsActive)
            {
                NpcInRangeIndicator.text = $"Click E to talk with: {NpcInRange.Name}";
            }
            else
            {
                // UpdateActive leaves IsActive false only when some restrictor failed, so First
                // finds the one whose message explains why.
                NpcInRangeIndicator.text = NpcInRange.Restrictors.First(x => !x.CouldActivate()).Message;
            }
        }
        else
        {
            NpcInRangeIndicator.text = "NpcInRange";

            ConversationManager._conversationStarted.Invoke(new ConversationStarted { ConversationId = null });
        }
    }

    public void InvokeAction(InvokeActionEvent invokeAction)
    {
        if (NpcInRange != null)
        {
            // IsActive is the value from the last SetNpcInRange and is not re-checked here.
            if (NpcInRange.IsActive)
            {
                ConversationManager._conversationStarted.Invoke(
                    new ConversationStarted { ConversationId = NpcInRange.DialogueId, NpcId = NpcInRange.NpcId });

                this.QuestManager.HandleAction(new GameActionHandledEvent { Action = "talk", Parameter = NpcInRange.NpcId });
            }
        }
        else
        {
            ConversationManager._conversationStarted.Invoke(new ConversationStarted { ConversationId = null });
        }
    }
}
