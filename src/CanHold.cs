/*
 * Drag base of the level items. Awake calls Prepare. A press, while the script is enabled and the
 * item is not sliding back, remembers where the item stands (the managers tween it into place
 * before enabling the script) and calls StartHold. Each drag frame moves it to the pointer,
 * keeping its own z, and calls Moving. On release FinishHold always runs; then, unless a target
 * disabled the script meanwhile, the item slides back to where it was picked up, EndMove runs, and
 * End once it is back. Disabling the script stops a drag at once.
 */
using UnityEngine;
using System.Collections;

public abstract class CanHold : MonoBehaviour {
	const float thoi_gian_ve = 0.3f;
	Vector3 vi_tri_cu;
	bool isHold;
	float het_ve; // when the slide back ends

	public abstract void Prepare();
	public abstract void StartHold();
	public abstract void Moving();
	public abstract void EndMove();
	public abstract void FinishHold();
	public abstract void End();

	void Awake(){
		Prepare();
	}

	void OnMouseDown(){
		if(!enabled || Time.time < het_ve){
			return;
		}
		vi_tri_cu = transform.position;
		isHold = true;
		StartHold();
	}

	void OnMouseDrag(){
		if(!isHold || !enabled){
			return;
		}
		Vector3 diem = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = new Vector3(diem.x, diem.y, transform.position.z);
		Moving();
	}

	void OnMouseUp(){
		if(!isHold){
			return;
		}
		isHold = false;
		FinishHold();
		// A target that took the item disabled the script (or destroyed the item) first.
		if(this == null || !enabled || !gameObject.activeInHierarchy){
			return;
		}
		StartCoroutine(_veChoCu());
	}

	IEnumerator _veChoCu(){
		het_ve = Time.time + thoi_gian_ve;
		iTween.MoveTo(gameObject, iTween.Hash("position", vi_tri_cu, "time", thoi_gian_ve, "easetype", iTween.EaseType.linear));
		EndMove();
		yield return new WaitForSeconds(thoi_gian_ve);
		if(enabled){
			End();
		}
	}
}
