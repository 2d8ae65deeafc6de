using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Base of a chain of dialogue nodes; GetValidDialogue picks the node to show, GetPhrase gives its
/// text.
/// </summary>
public abstract class DynamicDialogueSystem : MonoBehaviour
{
    /// <summary>
    /// Only nodes with this flag set can be picked by RandomDialogueSystem.
    /// </summary>
    public bool ActivePhrases;

    public UnityEvent<ExecuteGameAction> OnDialoguePresented;

    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
	
    }

    public abstract DynamicDialogueSystem GetValidDialogue();

    public virtual string GetPhrase()
    {
        return string.Empty;
    }
}
