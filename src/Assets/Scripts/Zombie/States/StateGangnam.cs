/*
 * Loops the Gangnam effect and animation; a click stops the music and makes Update return 0.
 */
using UnityEngine;

public class StateGangnam : BasicState
{
    private enum EPhases { PHASE_IN, PHASE_LOOP, PHASE_OUT }

    private EPhases Phase;

    public StateGangnam(Zombie target, int id)
        : base(target, id)
    {
        MusicController.Instance.PlayEffectByNameLooped("Gangnam");
        target.model.animation.Play("Gangnam");
        
	}

	public override int Update()
	{
        if (Input.GetMouseButtonDown(0))
		{
            MusicController.Instance.StopPlaying();
			return 0;
		}
		return id;
	}
}
