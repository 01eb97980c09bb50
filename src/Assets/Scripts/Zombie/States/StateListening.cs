/*
 * Plays a listening start clip and then a loop clip while MusicController is recording. Update
 * returns id until the recording stops.
 */
using UnityEngine;

public class StateListening : BasicState
{
    private enum EPhases { PHASE_IN, PHASE_LOOP, PHASE_OUT }
    
    private EPhases Phase;

	public StateListening(Zombie target, int id)
		: base(target, id)
	{
		target.model.animation.CrossFade("ListenStart");
		Phase = EPhases.PHASE_IN;
	}

	public override int Update()
	{
        // This runs before the switch, so the state leaves with 0 as soon as recording stops.
        if (!MusicController.Instance.IsRecording)
        {
            return 0;
        }
        switch (Phase)
		{
		case EPhases.PHASE_IN:
			if (!target.animation.isPlaying)
			{
				target.animation.CrossFade("ListenLoop");
				Phase = EPhases.PHASE_LOOP;
			}
			break;
		case EPhases.PHASE_LOOP:
			if (!MusicController.Instance.IsRecording)
			{
				target.animation.CrossFade("ListenEnd");
				Phase = EPhases.PHASE_OUT;
			}
			break;
		case EPhases.PHASE_OUT:
			if (!target.animation.isPlaying)
			{
				return 0;
			}
			break;
		}
        return id;
	}
}
