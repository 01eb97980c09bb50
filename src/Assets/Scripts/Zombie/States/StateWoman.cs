/*
 * Starts the model's Woman animation when this state is entered.
 */
using UnityEngine;

public class StateWoman : BasicState
{
	public StateWoman(Zombie target, int id)
		: base(target, id)
	{
        target.model.animation.Play("Woman");
	}
}
