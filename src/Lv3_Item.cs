/*
 * Hooks this button's click to Move, which always plays the click sound but forwards its type,
 * position and stt to Lv3_GM_UI only while Lv3_GM_UI.isAction is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv3_Item : MonoBehaviour {
	public LV3_TYPE type;
	public int stt;

	void Start(){
		GetComponent<Button> ().onClick.AddListener (delegate {
			Move();
		});
	}

	public void Move(){
		AudioManager.ins.PlayMusic ("ui", 0);
		if (Lv3_GM_UI.ins.isAction) {
			Lv3_GM_UI.ins.Move (type, gameObject.transform.position, stt);
		}
	}
}
