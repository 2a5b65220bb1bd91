/*
 * Tap base of the level buttons. A press, while the script is enabled, turns the button's own
 * collider off, so it clicks only once, and calls Click. The level managers turn the collider
 * back on when the next tap is due.
 */
using UnityEngine;

public abstract class ButtonOver : MonoBehaviour {
	public abstract void Click();

	void OnMouseDown(){
		if(!enabled){
			return;
		}
		GetComponent<Collider2D>().enabled = false;
		Click();
	}
}
