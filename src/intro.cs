/*
 * Plays this object's audio after 1.5 seconds, then loads the Home scene five seconds after start.
 */
using UnityEngine;

public class intro : MonoBehaviour
{
    void Start() {
        AudioSource audio = GetComponent<AudioSource>();
        audio.PlayDelayed(1.5f);
        Invoke("IntroFinish", 5);
    }
    void IntroFinish()
    {
        Application.LoadLevel("Home");
    }
    void Update()
    {
    }
}
