/*
 * Holding stops the Animation, resets scale to 1 and shows Lv8_DuaChuot's hints for unfinished
 * steps. Ending a move replays the animation and hides those hints.
 */
using UnityEngine;

public class Lv8_KeoDuaChuot : CanHold
{
    private Animation anim;
   
    public override void Prepare()
    {
        anim = GetComponent<Animation>();
    }

    public override void StartHold()
    {
        anim.Stop();
        transform.localScale = new Vector3(1,1,1);
        Lv8_DuaChuot.ins.showHelp();
    }

    public override void Moving()
    {
        
    }

    public override void EndMove()
    {
        anim.Play();
        Lv8_DuaChuot.ins.hideHelp();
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
