/*
 * Drag handler for the items counted by Lv2_GM_TuLanh. While held, it hides the scene's current
 * help, shows its own, shrinks the object to 0.8 and lifts its child renderers. EndMove undoes all
 * of this.
 */
using UnityEngine;

public class Lv2_KeoDoTuLanh : CanHold {
	public GameObject helpAction;
	public int stt;
	public Renderer[] subRen;
	int[] subOrder;
	Vector3 scale;
	public override void Prepare(){
		scale = gameObject.transform.localScale;
		subOrder = new int[subRen.Length];
		for(int i = 0; i< subRen.Length; i++){
			subOrder[i] = subRen[i].sortingOrder;
		}
	}

	public override void StartHold(){
		Lv2_GM_TuLanh.ins.callHelp(false);
		helpAction.SetActive(true);
		for(int i = 0; i< subRen.Length; i++){
			// Adds 100 to each cached order, so the children keep their relative stacking; for
			// example, orders 3 and 5 become 103 and 105.
			subRen[i].sortingOrder = 100 + subOrder[i];
		}
		gameObject.transform.localScale = new Vector3(0.8f, 0.8f ,0.8f);
	}

	public override void Moving(){
	}

	public override void EndMove(){
		Lv2_GM_TuLanh.ins.callHelp(true);
		helpAction.SetActive(false);
		for(int i = 0; i< subRen.Length; i++){
			subRen[i].sortingOrder = subOrder[i];
		}
		gameObject.transform.localScale = scale;
	}

	public override void FinishHold(){
	}

	public override void End(){
	}

	public void hideHelp(){
		helpAction.SetActive(false);
	}
}
