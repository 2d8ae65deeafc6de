/*
 * Row component for ListSelector: each frame it tints its Content image faint red while IsActive,
 * transparent otherwise, and shows the subclass-supplied Name in TextContent.
 */
using UnityEngine;
using UnityEngine.UI;

public interface WrappedItemTemplate
{
    string Name { get; }
}

public abstract class ListSelectorItem<T> : MonoBehaviour, WrappedItemTemplate
{
    public Text TextContent;

    public T WrappedItem;
    public bool IsActive = false;

    public Image Content;

    public virtual string Name { get; }

    void Start()
    {
        
    }

    void Update()
    {
        Content.color = IsActive ? new Color(1,0,0,0.1f) : new Color(1, 1, 1, 0);
        TextContent.text = Name;
    }
}
