using UnityEngine;

public class StateWave : BasicState
{
	public StateWave(Zombie target, int id)
		: base(target, id)
	{
		((Component)target.model).animation.Play("Wave");
	}
}
