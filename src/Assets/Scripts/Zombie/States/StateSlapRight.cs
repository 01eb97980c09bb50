/*
 * Crossfades the model to its Slap clip when this state is entered.
 */
using UnityEngine;

public class StateSlapRight : BasicState
{
	public StateSlapRight(Zombie target, int id)
		: base(target, id)
	{
		target.model.animation.CrossFade("Slap");
	}
}
