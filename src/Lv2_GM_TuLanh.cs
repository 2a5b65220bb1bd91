/*
 * Counts six item placements: StartAction enables every action collider and shows the first help,
 * Lv2_VaChamBan reports each placement through checkDone, and the sixth call unlocks the door.
 */
using UnityEngine;

public class Lv2_GM_TuLanh : MonoBehaviour {
	public GameObject cua_tu_lanh_mo;
	public GameObject helpTuLanhMo;
	public GameObject[] helpItem, action;

	/// <summary>
	/// Fixed at six entries, so helpItem must have no more than six, or the loops index past the
	/// end of this array.
	/// </summary>
	private bool[] isDone = new bool[6];

	public static Lv2_GM_TuLanh ins;

	void Start () {
		ins = this;
	}

	public void StartAction(){
		for(int i = 0; i< action.Length; i++){
			action[i].GetComponent<Collider2D>().enabled = true;
		}

		callHelp(true);
	}

	public void callHelp(bool val){
		for(int i = 0; i < helpItem.Length; i++){
			if(!isDone[i]){
				Debug.Log(i);
				helpItem[i].SetActive(val);
				break;
			}
		}
	}

	int num;
	public void checkDone(int k){
		isDone[k] = true;
		// num counts calls, not distinct indices, so reporting the same k twice counts it twice.
		num++;
		if(num == 6){
			cua_tu_lanh_mo.GetComponent<Collider2D>().enabled = true;
			helpTuLanhMo.SetActive(true);
		}
		else {
			for(int i = 0; i< helpItem.Length; i++){
				if(!isDone[i]){
					helpItem[i].SetActive(true);
					break;
				}
			}
		}
	}
}
