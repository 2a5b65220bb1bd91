/*
 * Tracks three pick-up spots in isDone and alternates between two phases. In the gap phase
 * (isGapGo true) it points at the first spot not yet done. Otherwise it shows helpDia.
 * checkDoneGap records a spot and switches phase, and checkDoneGo switches back.
 */
using UnityEngine;

public class Lv7_Col_Nhip : MonoBehaviour {
	public Lv7_KeoNhip nhip;
	public GameObject mieng_go;

	public GameObject[] helpItem;
	public GameObject helpDia;

	int num;
	public  bool isGapGo = true;
	/// <summary>
	/// Fixed at three entries, so stt must be 0 to 2 and helpItem must hold no more than three
	/// hints.
	/// </summary>
	bool[] isDone = new bool[3];

	void Start () {
		
	}

	public void callHelp(bool val){
		if(isGapGo)
		{
			hideHelp();
			if(val)
			{
				// Shows at most one hint. For example, with isDone = [true, false, false] only
				// helpItem[1] is shown.
				for(int i=0;i< helpItem.Length;i++)
				{
					if(!isDone[i]){
						helpItem[i].SetActive(true);
						break;
					}
				}
			}
		}
		else {
			helpDia.SetActive(val);
		}
	}

	public void checkDoneGap(int stt){
		isGapGo = false;
		hideHelp();
		isDone[stt] = true;

		mieng_go.SetActive(true);
		helpDia.SetActive(true);
	}

	public void checkDoneGo(){
		isGapGo = true;
		helpDia.SetActive(false);
		mieng_go.SetActive(false);
		callHelp(true);
	}

	void hideHelp(){
		for(int i=0;i< helpItem.Length;i++ )
		{
			helpItem[i].SetActive(false);
		}
	}
}
