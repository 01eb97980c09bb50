/*
 * Crossfades the model to its Start clip when this state is entered.
 */
using UnityEngine;

public class StateStart : BasicState
{
	public StateStart(Zombie target, int id)
		: base(target, id)
	{
		target.model.animation.CrossFade("Start");
	}
}
