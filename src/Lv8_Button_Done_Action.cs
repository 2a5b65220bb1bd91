/*
 * Completes the level through GM_Complete_Level, then destroys this GameObject.
 */
using UnityEngine;

public class Lv8_Button_Done_Action : MonoBehaviour
{
    public void Complete()
    {
        GM_Complete_Level.ins.Complete();
        Destroy(gameObject);
    }
}
