/*
 * When executed, sends QuestManager a handled-action event named "riddle" carrying RiddlePhrase,
 * ignoring the incoming executeGameAction.
 */
using System;
using UnityEngine;

public class AnswerRiddle : BaseAction
{
    public QuestManager QuestManager;
    public String RiddlePhrase;

    public override void Execute(ExecuteGameAction executeGameAction)
    {
        QuestManager.HandleAction(new GameActionHandledEvent()
        {
            Action = "riddle",
            Parameter = RiddlePhrase
        });
    }
}
