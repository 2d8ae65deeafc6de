/*
 * Defines the component base for game actions, whose Execute does nothing unless a subclass
 * overrides it.
 */
using System;
using UnityEngine;

/// <summary>
/// The values are separate bits, so both phases combined equal 3.
/// </summary>
[Flags]
public enum ActionPhase
{
    PreConversation = 1,
    PostConversation = 2
}

public abstract class BaseAction : MonoBehaviour
{
    public ActionPhase Indicator;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public virtual void Execute(ExecuteGameAction executeGameAction)
    {
        
    }
}
