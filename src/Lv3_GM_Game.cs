/*
 * Shared level state through the static ins set in Start. checkDone counts reported tasks and
 * shows tick_done when the count reaches 6. ShowUI slides objUI in and scrolls the ScrollSnap
 * forward two screens and back two, with short waits between.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI.Extensions;

public class Lv3_GM_Game : MonoBehaviour
{
	public GameObject objUI;

	public GameObject UI_Scroll;

	public GameObject tick_done;

	private int num;

	public bool isAction = true;

	public static Lv3_GM_Game ins;

	private void Start()
	{
		ins = this;
	}

	public void ShowUI()
	{
		StartCoroutine(_showUI());
	}

	public void checkDone()
	{
		num++;
		// Equality fires only on the sixth call; later calls keep counting without showing it
		// again.
		if (num == 6)
		{
			tick_done.SetActive(true);
		}
	}

	private IEnumerator _showUI()
	{
		iTween.MoveTo(objUI, iTween.Hash("x", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		yield return new WaitForSeconds(0.2f);
		AudioManager.ins.PlayMusic("ui", 1);
		yield return new WaitForSeconds(0.3f);
		// Two steps forward and two back return the scroll to its starting screen.
		UI_Scroll.GetComponent<ScrollSnap>().NextScreen();
		yield return new WaitForSeconds(0.1f);
		UI_Scroll.GetComponent<ScrollSnap>().NextScreen();
		yield return new WaitForSeconds(0.5f);
		UI_Scroll.GetComponent<ScrollSnap>().PreviousScreen();
		yield return new WaitForSeconds(0.1f);
		UI_Scroll.GetComponent<ScrollSnap>().PreviousScreen();
	}
}
