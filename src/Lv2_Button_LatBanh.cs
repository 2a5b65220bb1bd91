/*
 * A click flips this object in the pan. The pan tilts while this object rises and turns once, then
 * the pan levels again. The object then takes sp_banh and drops back, and 2.5 s later
 * actionKeoBanhRaDia begins.
 */
using UnityEngine;
using System.Collections;

public class Lv2_Button_LatBanh : ButtonOver
{

    public GameObject chao;
    public GameObject helpBanhTrenChao;
    public Sprite sp_banh;
    void Start()
    {
        
    }
    public override void Click()
    {
        StartCoroutine(_LatBanh());
    }

    IEnumerator _LatBanh()
    {
        helpBanhTrenChao.SetActive(false);
        // The tilt lasts 0.2 s, half of the 0.4 s rise, so the pan is levelled again while this
        // object is still near the top.
        iTween.RotateTo(chao, iTween.Hash("rotation", new Vector3(0, 0, -15.83527f), "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true));
        iTween.MoveTo(gameObject, iTween.Hash("y", 0.25f, "time", 0.4f, "easetype", iTween.EaseType.linear, "islocal", true));
        // RotateBy counts in full turns, so -1 on z turns the pancake once during its 0.4 s rise.
        iTween.RotateBy(gameObject, iTween.Hash("z", -1f, "time", 0.4f, "easetype", iTween.EaseType.linear, "islocal", true));
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.2f);
        iTween.RotateTo(chao, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlaySingle("done", 0, false);
        Lv2_NhanVat.ins.doneAction();
        // The sprite swaps at 0.4 s, once the full turn has finished.
        gameObject.GetComponent<SpriteRenderer>().sprite = sp_banh;
        iTween.MoveTo(gameObject, iTween.Hash("y", -0.231f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2.5f);
        Lv2_GM_Action.ins.actionKeoBanhRaDia();
    }
}
