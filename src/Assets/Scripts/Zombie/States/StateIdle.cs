/*
 * Waits for clicks on named activator colliders and turns them into state numbers. A timer of 7 to
 * 10 seconds returns 2 when it runs out. A drag of more than 50 pixels from ItchActivator returns
 * 12. A drag of more than 20 pixels from SlapActivator returns 15 leftward or 14 rightward.
 * RagdollActivator returns 13 at once, after ragdolling the target and pinning the dummy to the
 * zombie.
 */
using UnityEngine;

public class StateIdle : BasicState
{
    private const float TIME_BEFORE_ACTION = 7f;
    private float beforeAction;
    private bool itchClicked;
    private Vector3 OldMouse;
    private bool leftSlapClicked;
    private bool rightSlapClicked;
    public StateIdle(Zombie target, int id)
        : base(target, id)
    {
        beforeAction = Random.Range(TIME_BEFORE_ACTION, TIME_BEFORE_ACTION + 3f);
        target.model.animation.CrossFade("Idle");
        MusicController.Instance.StopPlaying();
    }

    public override int Update()
    {
        // Checked before the decrement, so the return comes one frame after the timer drops to
        // zero or below.
        if (beforeAction <= 0f)
        {
            return 2;
        }
        beforeAction -= Time.deltaTime;

        RaycastHit hit;
        // Only colliders in mask 1024 within 1000 units are hit; the flags set here are read on
        // later frames while the button stays held.
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1000f, 1024))
        {
            Debug.Log(hit.transform.name);
            if (hit.transform.name == "ItchActivator")
            {
                OldMouse = Input.mousePosition;
                itchClicked = true;
            }

            if (hit.transform.name == "RagdollActivator")
            {
                target.Ragdoll();

                RaycastHit zombieHit;
                // A second ray against ZombieMask finds the body part for the dummy's spring joint
                // to grab.
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out zombieHit, 10000f, Zombie.Instance.ZombieMask))
                {
                    target.dummy.position = zombieHit.point;
                    target.dummy.GetComponent<SpringJoint>().connectedBody = zombieHit.rigidbody;
                    target.dummy.gameObject.SetActiveRecursively(true);
                }

                target.isScrolling = true;

                return 13;
            }
            if (hit.transform.name == "SlapActivator")
            {
                OldMouse = Input.mousePosition;
                leftSlapClicked = true;
                rightSlapClicked = true;
            }
        }

        if (Input.GetMouseButton(0))
        {
            if (itchClicked && Vector3.Distance(OldMouse, Input.mousePosition) > 50)
            {
                itchClicked = false;
                return 12;
            }
            // Both slap flags are set by one press, and only the one that fires is cleared.
            if (rightSlapClicked)
            {
                if (OldMouse.x - Input.mousePosition.x > 20)
                {
                    rightSlapClicked = false;
                    return 15;
                }
            }
            if (leftSlapClicked)
            {
                if (Input.mousePosition.x - OldMouse.x > 20)
                {
                    leftSlapClicked = false;
                    return 14;
                }
            }

        }
        return id;
    }
}
