/*
 * Tracks 17 hair cuts. Each cut reports through checkDone, and the help marker stays on the first
 * cut not yet done. After the 17th report it stops the loop sound, locks and returns the scissors
 * and starts the next step.
 */
using UnityEngine;
using System.Collections;

public class Lv9_CatToc : MonoBehaviour {
	
	public GameObject action_keo;
	public Transform trans_keo;
	/// <summary>
	/// Indexed in parallel with isDone, so it needs at least 17 entries.
	/// </summary>
	public GameObject[] helpItem;
	
	public static Lv9_CatToc ins;
	
	float rotation;
	int stt;
	int num;
	bool[] isDone = new bool[17];
	
	void Start(){
		ins = this;
	}
	
	public void showHelp(){
        for (int i = 0; i < isDone.Length; i++)
        {
            if (!isDone[i])
            {
                helpItem[i].SetActive(true);
                break;
            }
        }
    }

    public void hideHelp()
    {
        for (int i = 0; i < isDone.Length; i++)
        {
            helpItem[i].SetActive(false);
        }
    }
	/// <summary>
	/// num counts calls, not distinct indices. When all 17 are done, showHelp finds nothing to
	/// show, and the second showHelp call only turns on the same marker again.
	/// </summary>
	public void checkDone(int k){
        hideHelp();
        num ++;
		isDone[k] = true;
        
        showHelp();
        if (num == 17){
			StartCoroutine(_complete());
		}
        else
        {
            showHelp();
        }
	}
	
	IEnumerator _complete(){
        AudioManager.ins.StopSingle("effect",1);
		action_keo.GetComponent<Lv9_KeoCatToc>().enabled = false;
		action_keo.GetComponent<Collider2D>().enabled = false;
		Lv9_NhanVat.ins.doneAction();
		
		iTween.MoveTo(action_keo,iTween.Hash("position",trans_keo.position,"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds(0.5f);
		Lv9_GM_UI.ins.actionChaiToc();
	}
	
}
