/*
 * Shows the assigned Reward's GetReward text in Target; Initialize must be called after Reward is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestRewardListItem : MonoBehaviour
{
    public Text Target;
    public QuestReward Reward;

    

    void Start()
    {
        
    }

    public void Initialize()
    {
        Target.text = Reward.GetReward();
    }
}
