/*
 * CanHold hooks that route help through Lv8_NhoLongMay.callHelp. Holding hides icon, calls
 * callHelp(true) and changes the material alpha. Ending a move shows icon, calls callHelp(false)
 * and sets alpha back to 1.
 */
using UnityEngine;

public class Lv8_KeoNhip : CanHold
{
    public GameObject icon;
    private Renderer ren;
    public override void Prepare()
    {
        ren = GetComponent<Renderer>();
    }

    public override void StartHold()
    {
        icon.SetActive(false);
        Lv8_NhoLongMay.ins.callHelp(true);
        // Reading ren.material gives this renderer its own material instance, so the alpha change
        // stays on this object.
        Color temp = ren.material.color;
        temp.a = 255f;
        ren.material.color = temp;
    }

    public override void Moving()
    {
        
    }

    public override void EndMove()
    {
        icon.SetActive(true);
        Lv8_NhoLongMay.ins.callHelp(false);
        Color temp = ren.material.color;
        temp.a = 1f;
        ren.material.color = temp;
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
