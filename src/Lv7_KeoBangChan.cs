/*
 * Draggable bandage roll. Holding stops its Animation, resets the scale and hides the help.
 * Releasing replays the Animation and shows the help again.
 */
using UnityEngine;

public class Lv7_KeoBangChan : CanHold {
	public GameObject helpAction;
	Animation anim;
	public override void Prepare ()
	{
		anim = GetComponent<Animation>();
	}

	public override void StartHold ()
	{
	
		anim.Stop();


		// Animation.Stop leaves the last sampled pose in place, so the scale is forced back to 1
		// while the roll is held.
		transform.localScale = new Vector3(1,1,1);

		helpAction.SetActive(false);
	}

	public override void Moving ()
	{
	
	}

	public override void EndMove ()
	{
		
		anim.Play();

		helpAction.SetActive(true);	
	}

	public override void FinishHold ()
	{
	
	}

	public override void End ()
	{
		
	}

	public void hideHelp(){
		helpAction.SetActive(false);
	}
}
