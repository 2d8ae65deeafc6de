/*
 * Fills one quest-task row on Initialize: shows the Completed image only for completed tasks, plus
 * the task text and its phase.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestTaskHandler : MonoBehaviour
{
    public Image Completed;
    public Text Target;
    public Text Phase;

    public QuestTask Task;

    void Start()
    {
        
    }

    public void Initialize()
    {
        Completed.enabled = Task.Status == QuestStatus.Completed;
        Target.text = Task.GetTask();
        Phase.text = Task.Phase.ToString();
    }
}
