/*
 * Toggles a row of buttons. Each click slides them either to this object's x or back to x = -5,
 * one every 0.2 seconds, each with a ui sound.
 */
using UnityEngine;
using System.Collections;

public class Button_Setting : MonoBehaviour {
    public GameObject[] button;
    bool isActive;
    void OnMouseDown()
    {
        // isActive flips at the start of each coroutine, so a click during the animation starts
        // the opposite slide while the first one keeps stepping.
        if (!isActive)
        {
            StartCoroutine(ShowButton());
        }
        else
        {
            
            StartCoroutine(HideButton());
        }
    }

    IEnumerator ShowButton()
    {
        isActive = true;
        for (int i = 0; i < button.Length;i++ )
        {
            AudioManager.ins.PlayMusic("ui", 1);

            iTween.MoveTo(button[i], iTween.Hash("x", gameObject.transform.position.x, "time", 0.2f, "easetype", iTween.EaseType.easeInOutBounce));
            yield return new WaitForSeconds(0.2f);
        }
    }

    IEnumerator HideButton()
    {
        isActive = false;
        for (int i = 0; i < button.Length;i++ )
        {
            AudioManager.ins.PlayMusic("ui", 1);

            iTween.MoveTo(button[i], iTween.Hash("x", -5, "time", 0.2f, "easetype", iTween.EaseType.easeInOutBounce));
            yield return new WaitForSeconds(0.2f);
        }
    }
}
