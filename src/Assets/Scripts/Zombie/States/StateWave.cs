/*
 * Starts the model's Wave animation when this state is entered.
 */
using UnityEngine;

public class StateWave : BasicState
{
	public StateWave(Zombie target, int id)
		: base(target, id)
	{
		target.model.animation.Play("Wave");
	}
}
