/*
 * Crossfades the model to slap_from_left when this state is entered.
 */
using UnityEngine;

public class StateSlapLeft : BasicState
{
	public StateSlapLeft(Zombie target, int id)
		: base(target, id)
	{
		target.model.animation.CrossFade("slap_from_left");
	}
}
