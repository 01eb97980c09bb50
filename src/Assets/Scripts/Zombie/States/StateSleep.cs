/*
 * Runs in three phases. SlipStart plays with the looped Dream effect, then SlipLoop plays until
 * the mouse is held. Holding the mouse stops the music and plays SlipEnd. When the model's
 * animation stops, Update returns 0.
 */
using UnityEngine;

public class StateSleep : BasicState
{
    public enum EPhases { PHASE_IN, PHASE_OUT, PHASE_IDLE }

	private EPhases Phase;

	public StateSleep(Zombie target, int id)
		: base(target, id)
	{
		Phase = EPhases.PHASE_IN;
		target.animation.CrossFade("SlipStart");
		MusicController.Instance.PlayEffectByNameLooped("Dream");
	}

	public override int Update()
	{
		switch (Phase)
		{
		case EPhases.PHASE_IN:
			if (!target.model.animation.isPlaying)
			{
				Phase = EPhases.PHASE_IDLE;
				target.animation.CrossFade("SlipLoop");
			}
			break;
		case EPhases.PHASE_IDLE:
            if (Input.GetMouseButton(0))
			{
                MusicController.Instance.StopPlaying();
                Phase = EPhases.PHASE_OUT;
				target.animation.CrossFade("SlipEnd");
			}
			break;
		case EPhases.PHASE_OUT:
			if (!target.model.animation.isPlaying)
			{
				return 0;
			}
			break;
		}
		return id;
	}
}
