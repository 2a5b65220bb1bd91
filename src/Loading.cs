/*
 * Shows a loading panel whose bar fills over waitTime seconds while a star slides along, then
 * loads the scene passed to NextScene once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
    public GameObject loadingPanel;
    public Image cooldown;
    public Image star;
    public static Loading ins;
    public bool coolingDown;
    bool isDone;
    public float waitTime = 30.0f;
    string scene;
    
    void Start () {
        ins = this;
	}
	
	void Update () {
        if (coolingDown)
        {
            // With waitTime 30 the bar gains 1/30 per second and the star 2.8/30 units, so both
            // finish near 30 seconds. isDone keeps the load from repeating.
            cooldown.fillAmount += 1.0f / waitTime * Time.deltaTime;

            if (cooldown.fillAmount < 1)
            {
                star.transform.Translate(2.8f / waitTime * Time.deltaTime, 0, 0);
            }
            else if(!isDone)
            {
                isDone = true;
                Application.LoadLevel(scene);
            }
        }
    }

    public void NextScene(string nextScene)
    {
        loadingPanel.SetActive(true);
        coolingDown = true;
        scene = nextScene;
    }
}
