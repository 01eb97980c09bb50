using UnityEngine;

public class StateItch : BasicState
{
	public StateItch(Zombie target, int id)
		: base(target, id)
	{
		((Component)target).animation.CrossFade("Smile");
	}
}
