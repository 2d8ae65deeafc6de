/*
 * Map object whose IsActive is derived from its Restrictors; any 2D collider entering its trigger
 * announces it to MapItemsManager via the in-range event, and leaving sends null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MapItemAction : MonoBehaviour
{
    public List<Restrictor> Restrictors;
    public bool IsActive;
    public List<BaseAction> ActionToInvoke;
    public string Name;
    public MapItemsManager _MapItemsManager;

    public string Code;

    void Start()
    {
        UpdateActive();
    }

    public void UpdateActive()
    {
        // Null or empty Restrictors counts as active.
        if (Restrictors == null || !Restrictors.Any())
        {
            IsActive = true;
            return;
        }

        IsActive = true;

        foreach (var i in Restrictors)
        {
            // Every restrictor must pass; after one fails, && skips CouldActivate on the rest.
            IsActive = IsActive && i.CouldActivate();
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        _MapItemsManager._mapItemInRange.Invoke(new MapItemInRange() { MapItem = this });
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        _MapItemsManager._mapItemInRange.Invoke(new MapItemInRange() { MapItem = null });
    }
}
