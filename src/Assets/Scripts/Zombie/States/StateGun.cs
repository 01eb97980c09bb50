/*
 * Starts the model's Gun animation when this state is entered.
 */
using UnityEngine;

public class StateGun : BasicState
{
	public StateGun(Zombie target, int id)
		: base(target, id)
	{
		target.model.animation.Play("Gun");
	}
}
