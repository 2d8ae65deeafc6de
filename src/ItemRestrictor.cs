/*
 * Permits activation only while RequiredItem's Count is at least RequiredCount, e.g. 3 against 2
 * passes.
 */
using UnityEngine;

public class ItemRestrictor : Restrictor
{
    public ItemScript RequiredItem;

    public int RequiredCount;

    public override bool CouldActivate()
    {
        return this.RequiredItem.Count >= this.RequiredCount;
    }
}
