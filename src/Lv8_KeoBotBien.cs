/*
 * CanHold hooks: holding stops the Animation, resets scale to 1 and hides helpAction, and ending a
 * move restarts the animation and shows helpAction. FinishHold hides hieu_ung only when one is
 * assigned.
 */
using UnityEngine;

public class Lv8_KeoBotBien : CanHold
{
    public GameObject hieu_ung;
    public GameObject helpAction;
    private Animation anim;
    public override void Prepare()
    {
        anim = GetComponent<Animation>();
    }

    public override void StartHold()
    {
        helpAction.SetActive(false);
        // The scale is reset because Animation.Stop leaves whatever scale the animation last
        // sampled.
        transform.localScale = new Vector3(1, 1, 1);
        anim.Stop();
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
        if(hieu_ung != null)
        {
            hieu_ung.SetActive(false);
        }
    }

    public override void End()
    {

    }

    public void hideHelp()
    {
        helpAction.SetActive(false);
    }
}
