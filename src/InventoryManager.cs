/*
 * Tracks item counts on child ItemScript components and shows the held items in a selectable list.
 * TryAddItem and TryRemove change counts by code and report "item_add" or "item_removed" to the
 * quest manager, which then re-checks quest tasks. OpenInventory shows the canvas with only the
 * items whose count is above zero, then fills the detail fields for the selected one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
public class InventoryManager : ListSelector<InventoryListItem, ItemScript>
{
    public List<ItemScript> AllItems;
    public Text MaxItems;
    public Text ItemName;
    public Image ItemRender;
    public Text Description;
    public QuestManager QuestManager;

    // Use this for initialization
    void Start ()
    {
        AllItems = GetComponentsInChildren<ItemScript>().ToList();
    }

    protected override void OnItemRefresh()
    {
        // With nothing held nothing is selected, and the details are blank.
        if (SelectedItem == null)
        {
            MaxItems.text = ItemName.text = Description.text = "";
            ItemRender.sprite = null;
            return;
        }

        MaxItems.text = $"{SelectedItem.Count} / {SelectedItem.MaxCount}";
        ItemName.text = SelectedItem.Name;
        Description.text = SelectedItem.Description;
        ItemRender.sprite = SelectedItem.SpriteToRender;
    }

    public void TryAddItem(string code, int count)
    {
        foreach (var item in AllItems)
        {
            if (item.Code == code)
            {
                if (item.Count < item.MaxCount)
                {
                    // Adds are clamped to MaxCount: with 8 of 10 held, adding 5 gives 10. An item
                    // that is already full is left alone, and no quest update is sent.
                    item.Count = Math.Min(item.MaxCount, item.Count + count);
                    QuestManager.HandleAction(new GameActionHandledEvent { Parameter = item.Code, Action = "item_add" });
                }
            }
        }
    }

    public void OpenInventory()
    {
        this.enabled = true;
        this.IsActive = true;
        this.ComponentCanvas.gameObject.SetActive(true);

        var itemsToDisplay = new List<ItemScript>();

        foreach (var item in AllItems)
        {
            if (item.Count > 0)
            {
                itemsToDisplay.Add(item);
            }
        }
     
        Repopulate(itemsToDisplay);
        OnItemRefresh();
    }

    public void TryRemove(string code, int count)
    {
        foreach (var item in AllItems.ToList())
        {
            if (item.Code == code)
            {
                // A removal larger than the held count is skipped entirely: removing 3 when 2 are
                // held changes nothing and sends no update.
                if (count <= item.Count)
                {
                    item.Count = item.Count - count;
                    QuestManager.HandleAction(new GameActionHandledEvent { Parameter = item.Code, Action = "item_removed" });
                }
            }
        }
    }
}
