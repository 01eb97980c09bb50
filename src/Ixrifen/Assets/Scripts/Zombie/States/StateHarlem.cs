using UnityEngine;

public class StateHarlem : BasicState
{
	public StateHarlem(Zombie target, int id)
		: base(target, id)
	{
		((Component)target).animation.Play("Harlem");
	}
}
