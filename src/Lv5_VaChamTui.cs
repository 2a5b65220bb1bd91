/*
 * A bag trigger that accepts items in order. stt holds the expected item number, and an
 * lv5_vat_pham item is taken only when its own stt matches. An accepted item rises to trans_up and
 * drops to trans_down while spinning and shrinking, and the character laughs. The item is then
 * destroyed, and Lv5_GM_Game.checkDone is told whether all items are in.
 */
using UnityEngine;
using System.Collections;

public class Lv5_VaChamTui : MonoBehaviour
{
    public int stt;
    public SkeletonAnimation nv;
    public Transform trans_up, trans_down;
    void OnTriggerEnter2D(Collider2D col)
    {
        // With stt 3 here, dropping the item with stt 5 does nothing and that item stays
        // draggable.
        if(col.gameObject.tag == "lv5_vat_pham" && stt == col.gameObject.GetComponent<Lv5_KeoVatPham>().stt)
        {
            // stt advances at once; if it starts at 0, it reaches 9 after the ninth accepted item.
            stt++;
            // Disabling the trigger blocks further entries while the animation runs.
            GetComponent<Collider2D>().enabled = false;
            StartCoroutine(_Done(col.gameObject));
        }
    }

    IEnumerator _Done(GameObject col)
    {
        Lv5_GM_Game.ins.hideHelp();
        // Order 85 keeps the falling item below a held item, which draws at 100.
        col.gameObject.GetComponent<Renderer>().sortingOrder = 85;
        iTween.MoveTo(col.gameObject, iTween.Hash("position", trans_up.position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
        iTween.RotateTo(col.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 720f), "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
        iTween.ScaleTo(col.gameObject, iTween.Hash("scale", new Vector3(0.6f, 0.6f, 0.6f), "time", 1f, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(col.gameObject, iTween.Hash("position", trans_down.position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
        iTween.RotateTo(col.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 1080f), "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
        iTween.ScaleTo(col.gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 1f, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.5f);
        nv.state.SetAnimation(0, "cuoi", true);
        // am thanh vat pham vao tui
        // hien particle
        GM_Particle.ins.showParticle(0, this.transform);
        AudioManager.ins.PlaySingle("done", 0, false);
        AudioManager.ins.HoanThanhAction();
        Destroy(col.gameObject);
        yield return new WaitForSeconds(1f);
        // true ends the level through Lv5_GM_Game; false makes it close the dialog and show the
        // next item.
        if (stt == 9)
        {
            Lv5_GM_Game.ins.checkDone(true);
        }
        else
        {
            Lv5_GM_Game.ins.checkDone(false);
        }
        yield return new WaitForSeconds(1f);
        // The laugh plays for about 2 s before returning to idle.
        nv.state.SetAnimation(0, "dung1", true);
    }
}
