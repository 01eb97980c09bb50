/*
 * Replays the target's Harlem clip and counts a loop each time it ends; a click returns 0, and
 * Complete destroys the spawned copy.
 */
using UnityEngine;

public class StateHarlem : BasicState
{
	public StateHarlem(Zombie target, int id)
		: base(target, id)
	{
		Harlem.Instance.Prepare();
		target.animation.Play("Harlem");
	}

	public override int Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			return 0;
		}
		if (!target.animation.isPlaying)
		{
			Harlem.Instance.StartHarlem();
			target.animation.Play("Harlem");
		}
		return id;
	}

	public override void Complete()
	{
		base.Complete();
		Harlem.Instance.Finish();
	}
}
