/*
 * Click runs a coroutine that plays the AudioSource, hides helpItem and this sprite, shows
 * cua_dong, then calls actionBotMy after the clip's length.
 */
using UnityEngine;
using System.Collections;
public class Lv2_Button_CuaMo : ButtonOver
{
	public GameObject helpItem;
	public GameObject cua_dong;
	AudioSource audio;
	void Start ()
	{
		audio = GetComponent<AudioSource> ();
	}
	public override void Click ()
	{
		StartCoroutine (_DongCuaTuLanh ());
	}
	IEnumerator _DongCuaTuLanh ()
	{
		audio.Play ();
		helpItem.SetActive (false);
		cua_dong.SetActive (true);
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		// Needs Start to have cached audio and a clip assigned.
		yield return new WaitForSeconds (audio.clip.length);

		Lv2_GM_Action.ins.actionBotMy ();
	}
}
