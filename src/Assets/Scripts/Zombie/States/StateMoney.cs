/*
 * Starts the model's Money animation when this state is entered.
 */
using UnityEngine;

public class StateMoney : BasicState
{
	public StateMoney(Zombie target, int id)
		: base(target, id)
	{
		target.model.animation.Play("Money");
	}
}
