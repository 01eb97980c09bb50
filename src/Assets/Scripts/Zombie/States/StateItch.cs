/*
 * Crossfades the target's own animation to Smile on entry.
 */
using UnityEngine;

public class StateItch : BasicState
{
	public StateItch(Zombie target, int id)
		: base(target, id)
	{
		target.animation.CrossFade("Smile");
	}
}
