/*
 * Enters the action state by crossfading the model to its Think clip.
 */
using UnityEngine;

public class StateAction : BasicState
{
    public StateAction(Zombie target, int id)
        : base(target, id)
    {
        DoRandomAction();
    }

    private void DoRandomAction()
    {
        target.model.animation.CrossFade("Think");
    }
}
