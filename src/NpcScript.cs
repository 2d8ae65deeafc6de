using System.Linq;

using UnityEngine;

/// <summary>
/// NPC in the world; talkable only when all its restrictors pass.
/// </summary>
public class NpcScript : MonoBehaviour
{
    private NpcManager _npcManager;
    public string Name;
    public string DialogueId;
    public string NpcId;

    public System.Collections.Generic.List<Restrictor> Restrictors;
    public bool IsActive;
    // Use this for initialization
    void Start()
    {
        // Needs one NpcManager in the scene at start.
        _npcManager = GameObject.FindObjectOfType<NpcManager>();

        UpdateActive();
    }

    public void UpdateActive()
    {
        // No restrictors means the NPC is always active.
        if (Restrictors == null || !Restrictors.Any())
        {
            IsActive = true;
            return;
        }

        IsActive = true;

        foreach (var restrictor in Restrictors)
        {
            // Every restrictor is still called after one fails, as the && is evaluated each time.
            IsActive = IsActive && restrictor.CouldActivate(); 
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Any collider entering the trigger counts as the player being in range.
        _npcManager._npcInRangeEvent.Invoke(new NpcInRangeEvent { NpcInRange = this });
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        // Leaving sends a null NPC only when this NPC is the one in range.
        if (_npcManager.NpcInRange == this)
        {
            _npcManager._npcInRangeEvent.Invoke(new NpcInRangeEvent { });
        }
    }
}
