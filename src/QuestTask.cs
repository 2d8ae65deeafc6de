/*
 * Quest tasks belong to a phase and move from Started to Completed when UpdateStatus sees their
 * condition. A riddle task completes when the action's parameter equals RequiredAnswer, whatever
 * the action name. A collect task completes, on any action, once its item's held count reaches
 * Count.
 */
using UnityEngine;

public class AnswerRiddleQuestTask : QuestTask
{
    public override string GetTask()
    {
        // Calling GetPhrase may change the node's state; for example, a one-time phrase marks
        // itself as used.
        return $"Find riddle answer: {this.Phrase.GetPhrase()}";
    }

    public DynamicDialogueSystem Phrase;
    public string RequiredAnswer;
    
    public override void UpdateStatus(string action, string pass)
    {
        if (Status == QuestStatus.Started && RequiredAnswer == pass)
        {
            Status = QuestStatus.Completed;
        }
    }
}

public class CollectItems : QuestTask
{
    public ItemScript RequiredItem;
    public int Count;

    public override string GetTask()
    {
        return $"Collect {Count} of {RequiredItem.Name}";
    }

    public override void UpdateStatus(string action, string pass)
    {
        if (this.Status == QuestStatus.Started)
        {
            if (RequiredItem.Count >= Count)
            {
                Status = QuestStatus.Completed;
            }
        }
    }
}

public abstract class QuestTask : MonoBehaviour
{
    public int Phase;
    public QuestStatus Status;
    public string Name;

    public abstract string GetTask();
    public abstract void UpdateStatus(string action, string pass);
}
