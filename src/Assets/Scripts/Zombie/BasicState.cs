using UnityEngine;

public class BasicState
{
    /// <summary>
    /// Zombie switches state once Update returns anything but id; 0 leads to StateIdle.
    /// </summary>
    protected Zombie target;
    public int id;

    public BasicState(Zombie target, int id)
    {
        this.target = target;
        this.id = id;
    }

    // The next state's id: this one while the model's animation plays, then idle.
    public virtual int Update()
    {
        return target.model.animation.isPlaying ? id : 0;
    }

    public virtual void Complete()
    {
    }
}
