/*
 * Holds the quests, advances their tasks as game actions are reported, and shows started and
 * completed quests in a selectable log. TryStartQuest starts a quest together with its
 * lowest-phase tasks. HandleAction then passes each reported action to every task of every started
 * quest, phase by phase, starting later phases as earlier ones complete and raising
 * QuestUpdatedEvent when a phase is complete. OpenQuest fills the list, and OnItemRefresh rebuilds
 * the task and reward panels for the selected quest.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class QuestManager : ListSelector<QuestListItem, QuestScript>
{
    public List<QuestScript> AllQuests;

    public UnityEvent<QuestUpdatedEvent> QuestUpdatedEvent;

    public GameObject RewardsPanel;
    public GameObject TasksPanel;

    public GameObject TaskPrefab;
    public GameObject RewardPrefab;

    [Header("UI components")] public Text Name;

    public Text Description;

    // Use this for initialization
    private void Start()
    {
        // OnItemRefresh reads SelectedItem, set when the log opened.
        OnItemRefresh();
    }

    public void TryStartQuest(string questCode)
    {
        var quest = AllQuests.FirstOrDefault(x => x.Code == questCode);

        if (quest != null)
        {
            // Only a quest that is not yet available can be started, so repeated calls for a
            // started or completed quest change nothing.
            if (quest.Status == QuestStatus.NotAvailable)
            {
                quest.Status = QuestStatus.Started;

                // With no tasks nothing starts.
                var minPhase = int.MaxValue;

                foreach (var item in quest.Tasks)
                {
                    if (minPhase > item.Phase)
                    {
                        minPhase = item.Phase;
                    }
                }

                // Every task that shares the lowest phase starts together: for phases 2, 2 and 5,
                // both phase-2 tasks start.
                foreach (var task in quest.Tasks.Where(x => x.Phase == minPhase))
                {
                    task.Status = QuestStatus.Started;
                }

                quest.ActivePhase = 1;
            }
        }
    }

    public QuestScript GetQuest(string questCode)
    {
        return this.AllQuests.FirstOrDefault(x => x.Code == questCode);
    }

    protected override void OnItemRefresh()
    {
        // An empty log selects nothing, so there is nothing to show.
        if (SelectedItem == null)
        {
            return;
        }

        Name.text = SelectedItem.QuestName;
        Description.text = SelectedItem.Description;

        // Old entries are destroyed before new prefabs are added, so the panel lists only this
        // quest's entries.
        foreach (Transform item in TasksPanel.transform)
        {
            GameObject.Destroy(item.gameObject);
        }

        // Tasks that are not yet available stay hidden.
        foreach (var item in SelectedItem.Tasks.Where(x =>
            (x.Status == QuestStatus.Started || x.Status == QuestStatus.Completed)))
        {
            var questTaskHandler = GameObject.Instantiate(TaskPrefab, TasksPanel.transform).GetComponent<QuestTaskHandler>();

            questTaskHandler.Task = item;

            questTaskHandler.Initialize();
        }

        foreach (Transform item in RewardsPanel.transform)
        {
            GameObject.Destroy(item.gameObject);
        }

        foreach (var item in SelectedItem.QuestRewards)
        {
            var rewardListItem = GameObject.Instantiate(RewardPrefab, RewardsPanel.transform).GetComponent<QuestRewardListItem>();

            rewardListItem.Reward = item;

            rewardListItem.Initialize();
        }
    }

    public void HandleAction(GameActionHandledEvent gameEvent)
    {
            var relatedQuests = this.AllQuests.Where(x => x.Status == QuestStatus.Started);

            foreach (var quest in relatedQuests)
            {
                if (quest.Tasks.Any())
                {
                    var groups = quest.Tasks.GroupBy(x => x.Phase);

                    // Groups are read in phase order, whatever the phase numbers or task order.
                    var groupList = groups.OrderBy(x => x.Key).ToList();

                    // isStarted carries one group's completion over to the next group: when a
                    // group completes, the next group's tasks move from NotAvailable to Started
                    // before they receive the action.
                    var isStarted = false;
                    var goNext = false;

                    var currentPhase = 0;

                    for (int i = 0; i < groupList.Count; i++)
                    {
                        var group = groupList[i];

                        var isCompleted = true;

                        foreach (var item in group)
                        {
                            if (isStarted)
                            {
                                if (item.Status == QuestStatus.NotAvailable)
                                {
                                    item.Status = QuestStatus.Started;
                                }
                            }

                            // Every task receives the action, including completed ones and ones in
                            // phases not yet reached; the task types shown ignore it unless they
                            // are Started.
                            item.UpdateStatus(gameEvent.Action, gameEvent.Parameter);

                            // A group counts as complete only when all of its tasks are Completed
                            // after this action.
                            isCompleted = isCompleted && item.Status == QuestStatus.Completed;
                        }

                        var phase = group.Key;

                        // Reset for each group, so only a completed group starts the group after
                        // it.
                        isStarted = false;

                        if (isCompleted)
                        {
                            goNext = true;

                            // Example with phases 1 and 2: if phase 1 completes on this action,
                            // ActivePhase becomes 2 and the phase-2 tasks start and are updated in
                            // the same pass; if they also complete, ActivePhase becomes 3 and the
                            // quest completes.
                            quest.ActivePhase = phase + 1;

                            isStarted = true;
                            currentPhase = phase + 1;
                        }
                    }

                    // Groups completed on earlier actions count again, so the event is raised on
                    // every action while any group is complete, and currentPhase is one past the
                    // highest complete group.
                    if (goNext)
                    {
                        QuestUpdatedEvent.Invoke(new QuestUpdatedEvent { Code = quest.Code, Phase = currentPhase });
                    }

                    if (isStarted)
                    {
                        // isStarted is still true here only when the highest-phase group
                        // completed, which finishes the quest.
                        quest.Status = QuestStatus.Completed;
                    }
                }
            }
    }

    public void OpenQuest()
    {
        this.enabled = true;
        this.IsActive = true;
        this.ComponentCanvas.gameObject.SetActive(true);

        var itemsToDisplay = new List<QuestScript>();

        foreach (var item in AllQuests)
        {
            // Quests that are not yet available stay out of the log.
            if (item.Status != QuestStatus.NotAvailable)
            {
                itemsToDisplay.Add(item);
            }
        }

        Repopulate(itemsToDisplay);
        OnItemRefresh();
    }
}
