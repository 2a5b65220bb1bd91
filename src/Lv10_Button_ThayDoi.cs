/*
 * Each click passes this button's type and a cycling index to Lv10_GM_GhepSanKhau._Change.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv10_Button_ThayDoi : MonoBehaviour {
    public string type;

    private Button myButton;
    
    private int stt = 1;
	// Use this for initialization
	void Start () {

        myButton = GetComponent<Button>();
        myButton.onClick.AddListener(() => {
            change();
        });
    }
	
    void change()
    {       
        Lv10_GM_GhepSanKhau.ins._Change(type, stt);
        // The indices go 1, 2, 0, 1, 2, ..., so the array that _Change picks for this type needs
        // at least three entries.
        stt++;
        if (stt == 3)
        {
            stt = 0;
        }
    }
}
