/*
 * When executed, asks the assigned QuestManager to try starting the quest named QuestName.
 */
using System;

public class StartQuestAction : BaseAction
{
    public String QuestName;
    public QuestManager QuestManager;
    
    public override void Execute(ExecuteGameAction executeGameAction)
    {
        QuestManager.TryStartQuest(QuestName);
    }
}
