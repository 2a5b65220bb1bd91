/*
 * A click opens popup_phache and destroys this button so it cannot fire twice.
 */
using UnityEngine;

public class Lv7_Button_LoSiro : ButtonOver {
	public GameObject popup_phache;
	public override void Click ()
	{
		popup_phache.SetActive(true);
		Destroy(gameObject);
	}
}
