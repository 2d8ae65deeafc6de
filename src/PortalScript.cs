/*
 * A portal that reports itself to PortalManager when a collider enters its trigger and clears the
 * manager's portal when one leaves. UpdatePortal sets IsActive to true only when every restrictor
 * can activate, or when there are none.
 */
using System.Linq;

using UnityEngine;

public class PortalScript : MonoBehaviour
{
    public string Name;
    public string TargetPortal;
    public string PortalCode;
    public PortalManager PortalManager;

    public System.Collections.Generic.List<Restrictor> Restrictors;
    public bool IsActive;
    // Use this for initialization
    void Start()
    {
        UpdatePortal();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void UpdatePortal()
    {
        if (Restrictors == null || !Restrictors.Any())
        {
            IsActive = true;
            return;
        }

        IsActive = true;

        foreach (var restrictor in Restrictors)
        {
            // && short-circuits, so restrictors after the first failing one are not called.
            IsActive = IsActive && restrictor.CouldActivate();
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        PortalManager.OnPortalInRangeEvent.Invoke(new PortalInRangeEvent { Portal = this });
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        PortalManager.OnPortalInRangeEvent.Invoke(new PortalInRangeEvent { });
    }
}
