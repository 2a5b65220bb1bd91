/*
 * On click, asks the shared GM_Complete_Level instance to advance levels.
 */
using UnityEngine;

public class BoxFinish_Button_NextScene : MonoBehaviour {

    void OnMouseDown()
    {
        GM_Complete_Level.ins.NextLevel();
    }
}
