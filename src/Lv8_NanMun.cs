/*
 * Tracks six acne spots. Each spot reports through checkDone, and the help marker always moves to
 * the first spot not yet done. After the sixth report it turns off the dragged tool, slides it to
 * its rest position and hands on to the next step. The static ins is set in Start and is reached
 * by Lv8_VaChamNanMun.
 */
using UnityEngine;
using System.Collections;

public class Lv8_NanMun : MonoBehaviour {

	public Transform trans_cay_nan_mun;
	public GameObject action_nan_mun;

	/// <summary>
	/// Indexed in parallel with isDone, so it needs at least six entries.
	/// </summary>
	public GameObject[] helpMun;


	public static Lv8_NanMun ins;

	float rotation;
	int stt;
	int num;
	bool[] isDone = new bool[6];

	void Start(){
		ins = this;
	}
	
	/// <summary>
	/// hideHelp runs first, so at most one marker shows. Once all six are done, nothing is shown.
	/// </summary>
	public void showHelp(){
        hideHelp();
        for (int i = 0; i < isDone.Length; i++)
        {
            if (!isDone[i])
            {
                helpMun[i].SetActive(true);
                break;
            }
        }
    }

    public void hideHelp()
    {
        for (int i = 0; i < isDone.Length; i++)
        {
            helpMun[i].SetActive(false);
        }
    }

    /// <summary>
    /// num counts calls, not distinct indices, so the sixth call completes.
    /// </summary>
    public void checkDone(int k){
		num ++;
		isDone[k] = true;
        showHelp();

        if (num == 6){
			StartCoroutine(_complete());
		}
	}

	IEnumerator _complete(){

        Lv8_NhanVat.ins.doneAction();
        action_nan_mun.GetComponent<Lv8_KeoCayNanMun>().enabled = false;
        action_nan_mun.GetComponent<Collider2D>().enabled = false;

        iTween.MoveTo(action_nan_mun,iTween.Hash("position",trans_cay_nan_mun.position,"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
		AudioManager.ins.PlayMusic("ui",1);

        // This waits for the 0.5 s tween to end before starting the next step.
        yield return new WaitForSeconds(0.5f);
        Lv8_GM_Mat.ins.actionNhip();
    }
}
