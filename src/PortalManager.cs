/*
 * Tracks the portal in trigger range and shows either an enter prompt or the first failing
 * restrictor's message. On an action press, an active portal moves the player to the portal in
 * Portals whose PortalCode matches its TargetPortal.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class PortalManager : MonoBehaviour
{
    public PortalScript PortalInRange;
    public Text PortalInRangeIndicator;
    public PlayerController Player;

    public UnityEvent<PortalInRangeEvent> OnPortalInRangeEvent;

    public System.Collections.Generic.List<PortalScript> Portals;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetNpcInRange(PortalInRangeEvent portalInRange)
    {
        PortalInRange = portalInRange.Portal;

        PortalInRangeIndicator.enabled = PortalInRange != null;

        if (PortalInRange != null)
        {
            PortalInRange.UpdatePortal();

            if (PortalInRange.IsActive)
            {
                PortalInRangeIndicator.text = $"Click E to enter: {PortalInRange.Name}";
            }
            else
            {
                PortalInRangeIndicator.text = PortalInRange.Restrictors.First(x => !x.CouldActivate()).Message;
            }
        }
        else
        {
            PortalInRangeIndicator.text = "NpcInRange";
        }
    }

    public void InvokeAction(InvokeActionEvent invokeAction)
    {
        if (PortalInRange != null)
        {
            // IsActive is the value from the last SetNpcInRange check.
            if (PortalInRange.IsActive)
            {
                var target = PortalInRange.TargetPortal;

                // First throws if no listed portal has the target code, so each TargetPortal must
                // match a PortalCode in Portals.
                var targetPortal = Portals.First(x => x.PortalCode == target);

                Player.transform.position = targetPortal.transform.position;

                
            }
        }
    }
}
