/*
 * Swaps the home view for the intro view. Home_BoxExit also calls _Done when Escape is pressed.
 */
using UnityEngine;

public class Home_Button_Privacy : MonoBehaviour {
    public GameObject intro;
    public GameObject home;
    void OnMouseDown()
    {
        _Done();
    }

    public void _Done()
    {

        AudioManager.ins.PlayMusic("ui", 0);
        intro.SetActive(true);
        home.SetActive(false);
    }
}
