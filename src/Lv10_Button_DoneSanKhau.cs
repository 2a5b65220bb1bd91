/*
 * Each click on the attached Button hides the UI through the Lv10_GM_GhepSanKhau singleton and
 * then destroys this button's object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv10_Button_DoneSanKhau : MonoBehaviour {

    private Button myButton;
    

    // Use this for initialization
    void Start () {

        myButton = GetComponent<Button>();
        myButton.onClick.AddListener(() => {
            _Done();
        });
    }
    private void _Done()
    {               
        Lv10_GM_GhepSanKhau.ins.actionHideUI();        
        Destroy(this.gameObject);
    }
}
