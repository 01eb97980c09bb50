/*
 * Plays Talk; once MusicController's source stops, shows the Play button, hides Stop and returns
 * 0.
 */
using UnityEngine;

public class StateTalking : BasicState
{
	public StateTalking(Zombie target, int id)
		: base(target, id)
	{
		Talking();
	}

	public override int Update()
	{
		if (!MusicController.Instance.Source.isPlaying)
		{
			Zombie.Instance.PlayButton.SetActiveRecursively(true);
			Zombie.Instance.StopButton.SetActiveRecursively(false);
			return 0;
		}
		return id;
	}

	private void Talking()
	{
		target.model.animation.CrossFade("Talk");
	}
}
