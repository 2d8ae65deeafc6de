/*
 * When executed, asks the scene's InventoryManager to add count units of the item code.
 */
using UnityEngine;

public class AddToInventoryAction : BaseAction
{
    public int count;
    public string code;

    public override void Execute(ExecuteGameAction executeGameAction)
    {
        FindObjectOfType<InventoryManager>().TryAddItem(code, count);
    }
}
