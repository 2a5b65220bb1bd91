/*
 * CanHold hooks: holding stops the Animation, resets scale to 1 and hides helpAction. Ending a
 * move replays the animation and shows helpAction again.
 */
using UnityEngine;

public class Lv8_KeoDienThoai : CanHold
{
    private Animation anim;
    public GameObject helpAction;
    public override void Prepare()
    {
        anim = GetComponent<Animation>();
    }

    public override void StartHold()
    {
        anim.Stop();
        // The scale is reset because Animation.Stop can leave the object at a partly animated
        // scale.
        transform.localScale = new Vector3(1, 1, 1);
        helpAction.SetActive(false);
    }

    public override void Moving()
    {

    }

    public override void EndMove()
    {
        anim.Play();
        helpAction.SetActive(true);
    }

    public override void FinishHold()
    {
        
    }

    public override void End()
    {

    }

    public void hideHelp()
    {
        
    }
}
