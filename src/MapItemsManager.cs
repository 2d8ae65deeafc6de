/*
 * Tracks the map item the player is near and shows a prompt for it. SetMapItemInRange re-checks
 * the item's restrictors and shows either an interact prompt or the message of the first
 * restrictor that fails. InvokeAction checks again and runs each of the item's actions, passing
 * the item's Code as NpcId.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class MapItemsManager : MonoBehaviour
{
    public UnityEvent<MapItemInRange> _mapItemInRange;
    public MapItemAction _mapItem;

    public Text _mapItemIndicator;

    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void SetMapItemInRange(MapItemInRange mapItemInRange)
    {
        _mapItem = mapItemInRange.MapItem;

        // The indicator is hidden whenever no item is in range.
        _mapItemIndicator.enabled = _mapItem != null;

        if (_mapItem != null)
        {
            _mapItem.UpdateActive();

            if (_mapItem.IsActive)
            {
                _mapItemIndicator.text = "Click E to talk interact with: " + _mapItem.Name;
            }
            else
            {
                _mapItemIndicator.text = _mapItem.Restrictors.First(x => !x.CouldActivate()).Message;
            }
        }
        else
        {
            _mapItemIndicator.text = "NpcInRange";
        }
    }
    
    public void InvokeAction(InvokeActionEvent invokeAction)
    {
        if (_mapItem != null)
        {
            // Restrictors are checked again, as the last actions may have made one fail.
            _mapItem.UpdateActive();

            if (_mapItem.IsActive)
            {
                foreach (var baseAction in _mapItem.ActionToInvoke)
                {
                    baseAction.Execute(new ExecuteGameAction { NpcId = _mapItem.Code });
                }
            }
        }
    }
}
