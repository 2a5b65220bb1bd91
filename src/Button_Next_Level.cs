/*
 * Fades itself in on Start, then advances levels when clicked.
 */
using UnityEngine;

public class Button_Next_Level : MonoBehaviour
{
    public string nextLevel;
    public int lv;
    private bool isActive;

    void Start()
    {
        _checkLevel();
    }

    void OnMouseDown()
    {
        if (isActive)
        {
            GM_Complete_Level.ins.NextLevel();
        }
    }

    void _checkLevel()
    {
        // isActive is set before the fade, so clicks work at once rather than after 0.1 seconds.
        isActive = true;
        iTween.ColorTo(gameObject, iTween.Hash("a", 1f, "time", 0.1f));
    }
}
