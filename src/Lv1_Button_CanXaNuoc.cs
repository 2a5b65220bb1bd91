/*
 * Plays the drain sequence when Complete is called: the lever dips and springs back while the tub
 * water slides down, then the steam stops, the drops appear in turn and the game manager's towel
 * step starts.
 */
using UnityEngine;
using System.Collections;

public class Lv1_Button_CanXaNuoc : MonoBehaviour
{

	public GameObject helpAction;

	public GameObject particle_boc_hoi;

	public GameObject nuoc_trong_be;

	public GameObject[] giot_nuoc;

	public static Lv1_Button_CanXaNuoc ins;


	void Start ()
	{
		ins = this;
	}

	public void Complete ()
	{
		StartCoroutine (_complete ());
	}

	IEnumerator _complete ()
	{
		helpAction.SetActive (false);

		iTween.MoveTo (gameObject, iTween.Hash ("y", 1.61f, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true));


		//Rot Nuoc
		iTween.MoveTo (nuoc_trong_be, iTween.Hash ("y", -1.34f, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
	
		yield return new WaitForSeconds (0.2f);

		iTween.MoveTo (gameObject, iTween.Hash ("y", 1.75f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));


		//End Rot Nuoc
		yield return new WaitForSeconds (0.8f);
		particle_boc_hoi.SetActive (false);
		// Drops begin one second in, while the three-second drain is still running; with four
		// drops, the towel step starts at 1 + 4 × 0.3 = 2.2 seconds.
		for (int i = 0; i < giot_nuoc.Length; i++) {
			giot_nuoc [i].SetActive (true);
			yield return new WaitForSeconds (0.3f);
		}
		Lv1_GM_Game.ins.actionKhanTam ();
	}
}
