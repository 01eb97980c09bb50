/*
 * Hides the tools on entry. A press on the zombie mask hooks the dummy's spring joint to the hit
 * body, and while held the dummy follows the cursor across the plane mask. After three seconds
 * without dragging, it shows the tools, calls Ragdoll and returns 0.
 */
using UnityEngine;

public class StateRagdoll : BasicState
{
    /// <summary>
    /// Starting at 3 lets the state end even if nothing is ever dragged.
    /// </summary>
    private float timeToDeactivate = 3f;
    public StateRagdoll(Zombie target, int id)
        : base(target, id)
    {
        target.Tools.ForEach(p => p.SetActiveRecursively(false));
    }

    public override int Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 10000f, Zombie.Instance.ZombieMask))
            {
                target.dummy.position = hit.point;
                target.dummy.GetComponent<SpringJoint>().connectedBody = hit.rigidbody;
                target.dummy.gameObject.SetActiveRecursively(true);
                target.isScrolling = true;
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            target.dummy.gameObject.SetActiveRecursively(false);
            target.isScrolling = false;

        }
        if (target.isScrolling)
        {
            // Dragging resets the countdown, so the three seconds count only from release.
            timeToDeactivate = 3f;
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 10000f, Zombie.Instance.PlaneMask))
            {
                target.dummy.position = hit.point;
            }
        }
        else
        {
            timeToDeactivate -= Time.deltaTime;

            if (timeToDeactivate <= 0f)
            {
                target.Tools.ForEach(p => p.SetActiveRecursively(true));
                target.Ragdoll();
                return 0;
            }
        }
        return id;
    }
}
