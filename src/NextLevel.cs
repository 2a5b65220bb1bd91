/*
 * Loads the scene named in nextScene when clicked.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour {
    public bool isShowAds;
    public string nextScene;

    void OnMouseDown()
    {
        Application.LoadLevel(nextScene);
    }

}
