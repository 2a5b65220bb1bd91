/*
 * Waits as long as the intro_pub clip lasts, then loads the home scene. intro_pub needs an
 * AudioSource with a clip.
 */
using UnityEngine;
using System.Collections;

public class GM_Home : MonoBehaviour {
    public GameObject intro_pub;
	// Use this for initialization
	void Start () {
        StartCoroutine(_Start());
	}
	
    IEnumerator _Start()
    {
        yield return new WaitForSeconds(intro_pub.GetComponent<AudioSource>().clip.length);
        Application.LoadLevel("home");
    }

}
