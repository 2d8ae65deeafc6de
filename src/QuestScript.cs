using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tasks carry phase numbers; ActivePhase is the phase in progress.
/// </summary>
public class QuestScript : MonoBehaviour
{
    public QuestStatus Status;
    public string Description;

    public List<QuestReward> QuestRewards;
    public List<QuestTask> Tasks;

    /// <summary>
    /// Set to 1 on start and moved on by QuestManager.HandleAction.
    /// </summary>
    public int ActivePhase;

    public string QuestName;
    public string Code;
    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
	
    }
}
