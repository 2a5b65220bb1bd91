/*
 * A click starts a coroutine whose waits set the order: the move and music start together, the
 * sound and particle come as the 0.5 second move ends, and the game manager call runs last.
 */
using UnityEngine;
using System.Collections;

public class Lv7_Button_CoiGiay : ButtonOver
{
    public GameObject helpItem;
    Transform trans;
    void Start()
    {
        trans = transform;
    }
    public override void Click()
    {
        StartCoroutine(_CoiGiay());
    }
    IEnumerator _CoiGiay()
    {
        helpItem.SetActive(false);
        iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(2.59f,-0.4f,0),
        "time", 0.5f,
         "easetype", iTween.EaseType.linear, "islocal", true));
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.5f);
        AudioManager.ins.PlaySingle("done");
        GM_Particle.ins.showParticle(0, trans);
        // The game manager call thus runs 1.5 seconds after the click.
        yield return new WaitForSeconds(1f);
        Lv7_GM_Game.ins.actionMayXQuang();
    }
}
