/*
 * Hides model renderers 0 and 1 and shows 2 and 3, disables the gyro camera at fixed angles, and
 * slides CamButton down. Complete restores the gyro's saved flag, raises the button and shows
 * renderers 0 and 1 again. ModelMeshRenderers needs at least four entries.
 */
using UnityEngine;

public class StateMoonwalk : BasicState
{
    private bool prevGyro;
    public StateMoonwalk(Zombie target, int id)
        : base(target, id)
    {
        for (int i = 0; i < 4; i++)
        {
            target.ModelMeshRenderers[i].enabled = i > 1;
        }
        prevGyro = iPhoneGyroCam2.Instance.enabled;
        iPhoneGyroCam2.Instance.enabled = false;
        iPhoneGyroCam2.Instance.gameObject.transform.eulerAngles = new Vector3(7.034029f, 179.8082f, 0.3059382f);

        target.model.animation.CrossFade("moonwalk");
        SpringPosition.Begin(target.CamButton, new Vector3(143.1f, -150), 10);
    }
    public override void Complete()
    {
        base.Complete();
        iPhoneGyroCam2.Instance.enabled = prevGyro;
        SpringPosition.Begin(target.CamButton, new Vector3(143.1f, 0), 10);
        for (int i = 0; i < 4; i++)
        {
            target.ModelMeshRenderers[i].enabled = i < 2;
        }
    }
}
