/*
 * Lifecycle states of a quest or task; NotAvailable is the default value.
 */
using UnityEngine;

public enum QuestStatus
{
    NotAvailable,
    Started,
    Completed,
    Failed
}
