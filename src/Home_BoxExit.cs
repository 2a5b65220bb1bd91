/*
 * Turns Escape into a back key that persists across scenes. When the privacy X button shows,
 * Escape presses it; otherwise Escape toggles a paused exit box built from the BoxExit resource.
 */
using UnityEngine;

public class Home_BoxExit : MonoBehaviour {
    GameObject boxExit;
    GameObject obj;
    GameObject intro_x;
    static Home_BoxExit ins;

    void Start()
    {
        // The home scene makes another each time it loads; only the first one stays.
        if (ins != null) { Destroy(gameObject); return; }
        ins = this;
        boxExit = Resources.Load("BoxExit") as GameObject;
        DontDestroyOnLoad(gameObject);
    }

	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (obj == null)
            {
                if (Application.loadedLevelName == "home")
                {
                    intro_x = GameObject.FindWithTag("BT_X");
                }

                if (intro_x != null && intro_x.activeSelf)
                {
                    intro_x.GetComponent<Home_Button_Privacy>()._Done();
                }

                else
                {
                    boxExit.transform.position = new Vector3(0, 0, -9);
                    // timeScale 0 freezes timed play while the box is open. A second Escape, or
                    // Home_Button_No, sets it back to 1.
                    obj = Instantiate(boxExit);
                    Time.timeScale = 0;
                }
            }
            else
            {
                Time.timeScale = 1;
                Destroy(obj);
            }
        }
	}
}
