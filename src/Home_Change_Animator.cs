/*
 * A component whose Start and Update contain no code.
 */
using UnityEngine;

public class Home_Change_Animator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
