/*
 * On click, passes this object's inspector value num to Lv10_GM_MuaBale.actionNhanVatNhay.
 */
using UnityEngine;

public class Lv6_Button_Nhay : MonoBehaviour
{
	public int num;

	void OnMouseDown()
	{
        Lv10_GM_MuaBale.ins.actionNhanVatNhay(num);
	}
}
