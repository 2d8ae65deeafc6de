/*
 * List entry for a quest, shown under the quest's QuestName.
 */
using UnityEngine;

public class QuestListItem : ListSelectorItem<QuestScript>
{
    public override string Name { get{ return WrappedItem.QuestName; }}
    // Use this for initialization
    void Start () {
        
    }
}
