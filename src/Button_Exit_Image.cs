/*
 * Exit button that hides and disables every listed button so none can be clicked again, then
 * completes the level.
 */
using UnityEngine;

public class Button_Exit_Image : ButtonOver
{
    public GameObject[] button;
    public override void Click()
    {
        for (int a = 0; a < button.Length; a++)
        {
            button[a].GetComponent<SpriteRenderer>().enabled = false;
            button[a].GetComponent<Collider2D>().enabled = false;
        }
        GM_Complete_Level.ins.Complete();
    }
}
