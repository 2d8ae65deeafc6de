/*
 * Quest task that is completed by talking to a particular NPC.
 */
using UnityEngine;

public class TalkWithSomeone : QuestTask
{
    public string NpcId;
    public string NpcName;

    public override string GetTask()
    {
        return $"Talk to {NpcName}";
    }

    public override void UpdateStatus(string action, string pass)
    {
        // Only a started task changes, and only when pass equals NpcId; the action string is
        // ignored.
        if (this.Status == QuestStatus.Started && pass == this.NpcId)
        {
            this.Status = QuestStatus.Completed;
        }
    }
}
