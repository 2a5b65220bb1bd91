/*
 * Draws an immediate-mode text panel with a button that opens the library's documentation page.
 */
using UnityEngine;

public class SampleInfo : MonoBehaviour {
    void OnGUI() {
		GUILayout.Label("iTween can spin, shake, punch, move, handle audio, fade color and transparency \nand much more with each task needing only one line of code.");
		GUILayout.BeginHorizontal();
		GUILayout.Label("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:");
		// Button is true only on the click, so the page opens once per click.
		if(GUILayout.Button("http://itween.pixelplacement.com")){
			Application.OpenURL("http://itween.pixelplacement.com");
		}
		GUILayout.EndHorizontal();
	}
}
