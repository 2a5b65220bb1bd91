/*
 * Runs the level 10 dance stage and the end of the level. On start the britney character slides
 * in, talks for the length of this object's AudioSource clip, slides out and is destroyed, and
 * control passes to Lv10_GM_GhepSanKhau. Once showUI is called, the score bar and icons slide in
 * and a dialog asks for one move at a time, in the order held in num_mua. A correct pick plays a
 * dance and fills the score bar, and a wrong one calls KhenDepAction(false). After five correct
 * moves, bo_hoa and then phao_giay must be dragged to their trigger targets, which call DoneBoHoa
 * and DonePhaoGiay, and a photo sequence completes the level.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Lv10_GM_MuaBale : MonoBehaviour
{

    public GameObject bg_sound;
    public GameObject objTinhDiem;
    public Image tinh_diem;
    public GameObject bo_hoa;
    public GameObject phao_giay;
    public GameObject chup_anh;

    public GameObject nguoi_reo_ho;
    public GameObject dialog;

    public SkeletonAnimation nhan_vat;
    public SkeletonAnimation britney;

    public GameObject particle_done;
    public GameObject[] icon;
    public GameObject[] item_dialog;
    public GameObject[] ban_nv;

    public GameObject particle_phao_hoa;

    public GameObject helpBoHoa;
    public GameObject helpPhaoGiay;

    public Transform trans_bo_hoa;
    public Transform trans_phao_giay;
    public Transform trans_chup_anh;
    public Transform[] trans_ban_nv;

    /// <summary>
    /// Set in Start, so it is null until this object has started; the bo_hoa and phao_giay trigger
    /// scripts reach this object through it.
    /// </summary>
    public static Lv10_GM_MuaBale ins;
    AudioSource musicSource;

    /// <summary>
    /// Counts correct moves and indexes num_mua. It only advances in _hideDialog, so it runs from 0
    /// to 5.
    /// </summary>
    int num;
    /// <summary>
    /// The order in which moves are asked for: first 0, then 1, 3, 4 and 2. Each value is both an
    /// actionNhanVatNhay stt and an item_dialog index.
    /// </summary>
    int[] num_mua = { 0, 1, 3, 4, 2 };

    string anim_action;

    /// <summary>
    /// False for the 6 s of a correct dance, so any pick made in that time goes to the else branch.
    /// </summary>
    bool isNhay = true;

    void Start()
    {
        ins = this;
        musicSource = GetComponent<AudioSource>();
        

        StartCoroutine(_NhanVatNoi());
    }

    /// <summary>
    /// Called with the index of the chosen move. The animation name and looping sound are set for
    /// any pick from 0 to 4, even a wrong one. Only a pick equal to num_mua[num] while isNhay holds
    /// starts the dance; for example, with num at 2 only stt 3 counts. Any other stt keeps the old
    /// anim_action and plays no loop.
    /// </summary>
    public void actionNhanVatNhay(int stt)
    {
        switch(stt)
        {
            case 0: anim_action = "dung2"; AudioManager.ins.PlaySingleLoop("effect", 3); break;
            case 1: anim_action = "dung3"; AudioManager.ins.PlaySingleLoop("effect", 4); break;
            case 2: anim_action = "dung4"; AudioManager.ins.PlaySingleLoop("effect", 3); break;
            case 3: anim_action = "dung5"; AudioManager.ins.PlaySingleLoop("effect", 4); break;
            case 4: anim_action = "dung6"; AudioManager.ins.PlaySingleLoop("effect", 3); break;
        }
        if (isNhay && stt == num_mua[num])
        {
            StartCoroutine(_nhanVatNhay());
        }
        else
        {
            AudioManager.ins.KhenDepAction(false);
        }
    }

    public void showUI()
    {
        StartCoroutine(_showUI());
    }

    public void showDialog()
    {
        StartCoroutine(_showDialog());
    }

    public void hideDialog()
    {
        StartCoroutine(_hideDialog());
        
    }

    public void actionBoHoa()
    {
        StartCoroutine(_actionBoHoa());
    }

    public void actionPhaoGiay()
    {
        StartCoroutine(_actionPhaoGiay());
    }

    public void actionChupAnh()
    {
    }

    public void DoneBoHoa()
    {
        StartCoroutine(_DoneBoaHoa());
    }

    public void DonePhaoGiay()
    {
        StartCoroutine(_DonePhaoGiay());
    }

    /// <summary>
    /// Plays NOICHUYEN for exactly the clip length, so the AudioSource must have a clip assigned.
    /// It then slides britney to local x -5.7 and destroys it 0.5 s later, before calling
    /// actionNenSanKhau.
    /// </summary>
    IEnumerator _NhanVatNoi()
    {
        iTween.MoveTo(britney.gameObject, iTween.Hash("x", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);
        GetComponent<AudioSource>().Play();
        britney.state.SetAnimation(0, "NOICHUYEN", true);
        yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
        britney.state.SetAnimation(0, "dung1", true);
        GetComponent<AudioSource>().Stop();

        iTween.MoveTo(britney.gameObject, iTween.Hash("x", -5.7f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.5f);
        Destroy(britney.gameObject);
        Lv10_GM_GhepSanKhau.ins.actionNenSanKhau();
    }

    /// <summary>
    /// Brings nhan_vat, the score bar and each icon in turn into place, 0.3 s apart. The icon
    /// colliders are enabled only after that, so no icon can be picked while it is still moving. It
    /// ends by opening the first dialog.
    /// </summary>
    IEnumerator _showUI()
    {
        iTween.MoveTo(nhan_vat.gameObject, iTween.Hash("x", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);


        bg_sound.SetActive(false);
        AudioManager.ins.PlaySingleLoop("effect", 3);
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(objTinhDiem, iTween.Hash("x", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < icon.Length; i++)
        {
            iTween.MoveTo(icon[i].gameObject, iTween.Hash("y", -1.88f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
            AudioManager.ins.PlayMusic("ui", 1);
            yield return new WaitForSeconds(0.3f);
        }
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < icon.Length; i++)
        {
            icon[i].GetComponent<Collider2D>().enabled = true;
        }
        yield return new WaitForSeconds(0.2f);
        showDialog();
    }

    /// <summary>
    /// Scales the dialog up, then fades in the item for the move now being asked for, num_mua[num].
    /// Callers must keep num below 5.
    /// </summary>
    IEnumerator _showDialog()
    {
        AudioManager.ins.PlayMusic("ui", 4);
        iTween.ScaleTo(dialog, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(0.5f);
        item_dialog[num_mua[num]].SetActive(true);
        iTween.ColorTo(item_dialog[num_mua[num]], iTween.Hash("a", 1f, "time", 0.5f));
        yield return new WaitForSeconds(0.5f);
    }
    /// <summary>
    /// Starts the bo_hoa step. It restores bg_sound and moves the score bar away to x 222. It
    /// disables the icon colliders before the icons drop to y -3.5, then brings in nguoi_reo_ho.
    /// Last, it moves bo_hoa to its start point and only then enables its Lv10_KeoRem and the hint.
    /// </summary>
    IEnumerator _actionBoHoa()
    {
        bg_sound.SetActive(true);
        iTween.MoveTo(objTinhDiem, iTween.Hash("x", 222, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < icon.Length; i++)
        {
            icon[i].GetComponent<Collider2D>().enabled = false;
        }
        for (int i = 0; i < icon.Length; i++)
        {
            iTween.MoveTo(icon[i].gameObject, iTween.Hash("y", -3.5f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
            yield return new WaitForSeconds(0.3f);
        }
        iTween.MoveTo(nguoi_reo_ho, iTween.Hash("y", -1.78f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        AudioManager.ins.PlaySingle("effect", 2, false);
        iTween.MoveTo(bo_hoa, iTween.Hash("position", trans_bo_hoa.position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(0.3f);
        bo_hoa.GetComponent<Lv10_KeoRem>().enabled = true;
        helpBoHoa.SetActive(true);
    }

    /// <summary>
    /// Follows the same order for phao_giay: it is moved into place first and becomes draggable 0.3
    /// s later.
    /// </summary>
    IEnumerator _actionPhaoGiay()
    {
        iTween.MoveTo(phao_giay, iTween.Hash("position", trans_phao_giay.position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(0.3f);
        phao_giay.GetComponent<Lv10_KeoRem>().enabled = true;
        helpPhaoGiay.SetActive(true);
    }

    /// <summary>
    /// Moves each ban_nv[i] to trans_ban_nv[i], 0.4 s apart, so trans_ban_nv needs at least as many
    /// entries. It then brings in chup_anh, and 5.3 s later it stores 10 under the lv key and
    /// completes the level.
    /// </summary>
    IEnumerator _actionChupAnh()
    {
        for (int i = 0; i < ban_nv.Length; i++)
        {
            AudioManager.ins.PlayMusic("ui", 1);
            iTween.MoveTo(ban_nv[i], iTween.Hash("position", trans_ban_nv[i].position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
            yield return new WaitForSeconds(0.4f);
        }
        yield return new WaitForSeconds(0.5f);
        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(chup_anh, iTween.Hash("position", trans_chup_anh.position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(5.3f);
        PlayerPrefs.SetInt("lv", 10);
        GM_Complete_Level.ins.Complete();

    }
    /// <summary>
    /// After 1 s of the omhoa animation, the phao_giay step begins.
    /// </summary>
    IEnumerator _DoneBoaHoa()
    {
        nhan_vat.state.SetAnimation(0, "omhoa", true);
        yield return new WaitForSeconds(1);
        actionPhaoGiay();
    }
    /// <summary>
    /// Shows particle_phao_hoa for 2 s, then runs the photo sequence.
    /// </summary>
    IEnumerator _DonePhaoGiay()
    {
        particle_phao_hoa.SetActive(true);
        yield return new WaitForSeconds(2);
        particle_phao_hoa.SetActive(false);
        StartCoroutine(_actionChupAnh());
    }

    /// <summary>
    /// Hides the current item before num++, so the index still points at the move just answered.
    /// The next showDialog then reads the new num.
    /// </summary>
    IEnumerator _hideDialog()
    {
        AudioManager.ins.PlayMusic("ui", 5);
        iTween.ScaleTo(dialog, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(0.5f);
        item_dialog[num_mua[num]].SetActive(false);
        num++;
        
        
    }

    /// <summary>
    /// hideDialog and _CongDiem run alongside the 6 s dance. num is checked 6.3 s in, long after
    /// _hideDialog has advanced it, so after the fifth correct move num equals 5 and the bo_hoa
    /// step starts instead of a new dialog.
    /// </summary>
    IEnumerator _nhanVatNhay()
    {
        isNhay = false;
        hideDialog();
        StartCoroutine(_CongDiem());
        particle_done.SetActive(true);
        nhan_vat.state.SetAnimation(0, anim_action, true);
        yield return new WaitForSeconds(6);
        nhan_vat.state.SetAnimation(0, "dung1", true);
        isNhay = true;
        particle_done.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        if(num == num_mua.Length)
        {
            actionBoHoa();
        }
        else
        {
            showDialog();
        }
    }

    /// <summary>
    /// Adds 0.0033 to the fill 60 times, 0.1 s apart. That is about 0.198 per correct move over 6
    /// s, so five moves reach about 0.99.
    /// </summary>
    IEnumerator _CongDiem()
    {
        var time = 0;
        do
        {
            tinh_diem.fillAmount = tinh_diem.fillAmount + 0.0033f;
            time++;
            yield return new WaitForSeconds(0.1f);
        }
        while (time < 60);
    }
}
