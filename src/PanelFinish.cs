/*
 * Reveals the result stars one by one, half a second apart, showing the third only by chance.
 */
using UnityEngine;
using System.Collections;

public class PanelFinish : MonoBehaviour {
    public GameObject sao1;
    public GameObject sao2;
    public GameObject sao3;

    void Start()
    {
        StartCoroutine(DelayTime());
    }

    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(0.5f);

        sao1.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        sao2.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        // Range(0, 5) returns 0 to 4, so the values 2 to 4 give sao3 a three-in-five chance.
        int rad = Random.Range(0, 5);
        if (rad >= 2)
        {
            sao3.SetActive(true);
        }
       
    }
}
