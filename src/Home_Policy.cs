/*
 * On click, shows the policy object and turns on the box's 2D collider.
 */
using UnityEngine;

public class Home_Policy : MonoBehaviour {
    public GameObject policy;
    public GameObject box;

    void OnMouseDown()
    {
        box.GetComponent<Collider2D>().enabled = true;
        policy.SetActive(true);
    }
}
