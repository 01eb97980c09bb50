/*
 * Runs the zombie as a state machine over numbered states. SetState calls Complete on the current
 * state and builds the one for an id; each Update asks the state for its next id and switches only
 * when it differs from the current one. Ragdoll flips between the animated model and loose body
 * parts. Awake sets Instance, and Start enters state 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class Zombie : MonoBehaviour
{
    public Transform model;
    public Transform dummy;
    public List<GameObject> Tools = new List<GameObject>();
    public Renderer[] ModelMeshRenderers;
    public GameObject CamButton;
    public GameObject PlayButton;
    public GameObject StopButton;
    public int ZombieMask;
    public int PlaneMask;
    public bool isScrolling;
    private BasicState state;
    private bool ragdoll;

    public static Zombie Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        SetState(1);
    }

    void Update()
    {
        int next = state.Update();
        if (next != state.id)
        {
            SetState(next);
        }
    }

    public void SetState(int id)
    {
        if (state != null)
        {
            state.Complete();
        }
        // Any unlisted id, 0 included, builds StateIdle with id 0, so once idle, an Update that
        // returns 0 keeps it without a new SetState.
        state = id switch
        {
            1 => new StateStart(this, id),
            2 => new StateAction(this, id),
            3 => new StateListening(this, id),
            4 => new StateTalking(this, id),
            5 => new StateSleep(this, id),
            6 => new StateGangnam(this, id),
            7 => new StateMoonwalk(this, id),
            8 => new StateHarlem(this, id),
            9 => new StateWoman(this, id),
            10 => new StateGun(this, id),
            11 => new StateMoney(this, id),
            12 => new StateItch(this, id),
            13 => new StateRagdoll(this, id),
            14 => new StateSlapLeft(this, id),
            15 => new StateSlapRight(this, id),
            16 => new StateWave(this, id),
            _ => new StateIdle(this, 0),
        };
        Debug.Log("State: " + state.GetType().Name);
    }

    // Toggles the ragdoll: the animation lets go and the body parts fall freely, or back.
    public void Ragdoll()
    {
        // A second call undoes the first; while it is on, the host prints "-" for the animation.
        ragdoll = !ragdoll;
        model.animation.enabled = !ragdoll;
        foreach (Rigidbody body in model.gameObject.GetComponentsInChildren<Rigidbody>())
        {
            body.isKinematic = !ragdoll;
        }
    }
}
