/*
 * Counts three pieces removed with the tweezers. It keeps a help marker on the first piece not yet
 * done, and after the third report it turns off the tweezers, slides them back and starts the next
 * step.
 */
using UnityEngine;
using System.Collections;

public class Lv8_NhoLongMay : MonoBehaviour {

	public GameObject action_nhip;
	public Transform trans_nhip;
    public GameObject[] helpMun;

	public static Lv8_NhoLongMay ins;

	float rotation;
	int stt;
	int num;
	bool[] isDone = new bool[3];

	void Start(){
		ins = this;
	}
	
	public void callHelp(bool val){
        // Index 0 is always hidden first. Then the first piece not yet done gets val, so
        // callHelp(false) hides the current marker.
        helpMun[0].SetActive(false);
        for (int i = 0; i < isDone.Length; i++)
        {
            if (!isDone[i])
            {
                helpMun[i].SetActive(val);
                break;
            }
        }
    }

    public void checkDone(int k){
		num ++;
		isDone[k] = true;
        callHelp(true);

        // num counts calls, so the third checkDone completes no matter which indices were passed.
        if (num == 3){
			StartCoroutine(_complete());
		}
	}

	IEnumerator _complete(){
        action_nhip.GetComponent<Lv8_KeoNhip>().enabled = false;
        action_nhip.GetComponent<Collider2D>().enabled = false;

        AudioManager.ins.PlayMusic("ui",1);
        iTween.MoveTo(action_nhip,iTween.Hash("position",trans_nhip.position,"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
		// The character reaction and actionDuaChuot start only after the 0.5 s return tween.
		yield return new WaitForSeconds(0.5f);
		Lv8_NhanVat.ins.doneAction();
		Lv8_GM_Mat.ins.actionDuaChuot();
	}
}
