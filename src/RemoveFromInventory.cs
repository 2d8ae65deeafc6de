/*
 * When executed, asks the scene's InventoryManager to remove count units of code.
 */
using UnityEngine;

public class RemoveFromInventory : BaseAction
{
    public int count;
    public string code;

    public override void Execute(ExecuteGameAction executeGameAction)
    {
        FindObjectOfType<InventoryManager>().TryRemove(code, count);
    }
}
