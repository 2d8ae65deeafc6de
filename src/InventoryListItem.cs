/*
 * List entry for an inventory item, shown under the item's Name.
 */
using UnityEngine;

public class InventoryListItem : ListSelectorItem<ItemScript>
{
    public override string Name {get { return WrappedItem.Name; }}
    
    // Use this for initialization
    void Start () {
        
    }
}
