/*
 * Keyboard-driven vertical list UI: Repopulate builds one prefab row per wrapped value under
 * ListPresenter, and Update, while IsActive, moves a single highlighted row with W and S, wrapping
 * at both ends. Index, SelectedItem and each row's IsActive flag are kept in step, and subclasses
 * react to each move in OnItemRefresh. Fire3 or Escape disables this component, hides
 * ComponentCanvas and hands control back to the PlayerController.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class ListSelector<TType, TWrapper> : MonoBehaviour where TType : ListSelectorItem<TWrapper>
{
    public GameObject Prefab;
    public List<TType> Items;
    public GameObject ListPresenter;

    public TWrapper SelectedItem = default;
    public int Index = 0;
    public bool IsActive = false;

    public Canvas ComponentCanvas;
    public PlayerController PlayerController;
    
    void Start()
    {
        
    }

    void Update()
    {
        if (IsActive)
        {
            // Closing does not return early, so a W or S pressed in the same frame still moves the
            // selection.
            if (Input.GetButtonDown("Fire3") || Input.GetKeyDown(KeyCode.Escape))
            {
                this.enabled = false;
                PlayerController.ReturnToGame();
                ComponentCanvas.gameObject.SetActive(false);
                IsActive = false;
            }

            if (Input.GetKeyDown(KeyCode.W) && Items.Count > 0)
            {
                Items[Index].IsActive = false;
                Index--;
                // Adding Count before the modulo keeps the result non-negative: from Index 0 with
                // 4 items, -1 becomes 3.
                Index = (Index + Items.Count) % Items.Count;
                Items[Index].IsActive = true;
                SelectedItem = Items[Index].WrappedItem;
                OnItemRefresh();
            }
            else if (Input.GetKeyDown(KeyCode.S) && Items.Count > 0)
            {
                Items[Index].IsActive = false;
                // Wraps forward, e.g. Index 3 of 4 items becomes 0.
                Index = (Index + 1 + Items.Count) % Items.Count;
                Items[Index].IsActive = true;
                SelectedItem = Items[Index].WrappedItem;
                OnItemRefresh();
            }
        }
    }

    protected abstract void OnItemRefresh();

    /// <summary>
    /// Rebuilds every row from newList and selects the first entry; an empty list selects nothing.
    /// </summary>
    protected void Repopulate(List<TWrapper> newList)
    {
        foreach (Transform child in this.ListPresenter.transform)
        {
            Destroy(child.gameObject);
        }

        Items = new List<TType>();

        foreach(var i in newList)
        {
            var newObject = Instantiate(Prefab, ListPresenter.transform);
            var gameItem = newObject.GetComponent<TType>();
            gameItem.WrappedItem = i;
            Items.Add(gameItem);
        }

        this.SelectedItem = default;

        if (Items.Count > 0)
        {
            Items[0].IsActive = true;
            this.SelectedItem = Items[0].WrappedItem;
        }

        Index = 0;
    }
}
