/*
 * Shows a level's characters one after another in a popup that grows in, plays that character's
 * voice clip, then shrinks and moves on to the next. The _showObj and _hideObj coroutines start
 * each other in turn, and stt is the shared index into the clip, caption and character arrays.
 * When the clips run out, or the close button asks for an early close, _closePopup hides the
 * background, re-enables the listed buttons' colliders and starts the scene chosen by lv. The
 * isChange flag then stops any later show or hide from running.
 */
using UnityEngine;
using System.Collections;

public class GM_Popup_NhanVat : MonoBehaviour
{
    public int lv;
    public GameObject bgPopup, close_bt;
    public SpriteRenderer sp_text;
    public AudioClip[] nv_noi;
    public Sprite[] nv_txt;
    public GameObject[] nv, button;
    /// <summary>
    /// Set in Start; the close button reaches the popup through this.
    /// </summary>
    public static GM_Popup_NhanVat ins;
    AudioSource audio;
    bool isClose;
    bool isChange;
    /// <summary>
    /// Index of the current character; it also picks the audio clip and caption, so nv, nv_txt and
    /// nv_noi need matching lengths.
    /// </summary>
    int stt;
    void Start()
    {
        ins = this;
        audio = GetComponent<AudioSource>();
        StartCoroutine(_showObj());
    }
    public void PlayAudioNV()
    {
        audio.clip = nv_noi[stt];
        audio.loop = false;
        audio.Play();
    }
    IEnumerator _showObj()
    {
        if (!isChange)
        {
            AudioManager.ins.PlaySingle("ui", 5, false);
            iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",1f,"easetype",iTween.EaseType.linear)); 
            yield return new WaitForSeconds(1f);
            close_bt.SetActive(true);
            PlayAudioNV();
            // Waits the length of the clip so the popup stays open while the character speaks.
            yield return new WaitForSeconds(nv_noi[stt].length);
            StartCoroutine(_hideObj(false));
        }
    }
    IEnumerator _hideObj(bool isClose)
    {
        if (!isChange)
        {
            AudioManager.ins.PlaySingle("ui", 4, false); 
            audio.Stop();
            close_bt.SetActive(false);
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 1f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1);
            stt++;
            // With three clips, hiding after clip 0 gives stt 1 and shows the next character;
            // after clip 2, stt is 3 and the popup closes. A true isClose closes it whatever
            // remains.
            if ((stt < nv_noi.Length)&&(!isClose))
            {
                sp_text.sprite = nv_txt[stt];
                for (int i = 0; i < nv.Length; i++)
                {
                    nv[i].SetActive(false);
                }
                nv[stt].SetActive(true);
                StartCoroutine(_showObj());
            }
            else
            {
                _closePopup();
            }
        }
    }
    public void closePopup()
    {
        StartCoroutine(_hideObj(true)); 
    }
    public void _closePopup()
    {
        if (!isChange)
        {
            // Set before anything else so this whole sequence, and the scene start, happen once.
            isChange = true;
            bgPopup.SetActive(false);
            for (int a = 0; a < button.Length; a++)
            {
                // Empty slots are skipped; every other entry needs a Collider2D.
                if (button[a] != null)
                {
                    button[a].GetComponent<Collider2D>().enabled = true;
                }
            }
            DoiCanhLevel();
        }
    }
    void DoiCanhLevel()
    {
        // Unmatched values, and 12 and 13, start no scene.
        switch (lv)
        {
                #region Lv1
            case 1:
                    Lv1_GM_Canh_0.ins.actionDongHo();
                break;
            case 12:
                
                break;
            case 13:
                
                break;
            #endregion
            #region Lv2
            case 2:
                Lv2_GM_Action.ins.actionTuLanhDong();
                break;
            #endregion
            #region Lv3
            case 31:
                Lv3_GM_Game.ins.ShowUI();
                break;
            case 32:
                Lv3_Popup_XepTui.ins.ShowObj();
                break;
            #endregion
            #region Lv4
            case 4:
                Lv4_XeBuzz.ins.XeToiBen();
                break;
            case 41:
                Lv4_GM_LamHoSo.ins.LamHoSo();
                break;
            case 42:
                GM_Complete_Level.ins.Complete();
                break;
            #endregion
            #region Lv5
            case 5:
                Lv5_Popup_List.ins.ShowPopup();
                break;
            #endregion
            #region Lv6
            case 61:
                Lv6_GM_Game.ins.actionDauDia();
                break;
            case 62:
                Lv6_GM_Game.ins.EndCanhTruongMua();
                break;
            #endregion
            #region Lv7
            case 7:
                Lv7_GM_Game.ins.actionNhip();
                break;
            #endregion
            #region Lv8
            case 81:
                Lv8_GM_PhongTapMua.ins.actionDienThoai();
                break;
            case 82:
                Lv8_GM_PhongTapMua.ins.actionChuyenCanh();
                break;
            #endregion
            #region Lv9
            case 9:
                Lv9_GM_UI.ins.StartGame();
                break;
            #endregion
            #region Lv10
            case 10:
                Lv10_GM_GhepSanKhau.ins.actionNenSanKhau();
                break;
                #endregion
        }
    }
}
