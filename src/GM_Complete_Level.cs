/*
 * Ends a level and hands on to the next. Complete shows boxFinish (the stars and the Map and Next
 * buttons live in it) only once. NextLevel names nextScene as the scene to open and starts the
 * loading panel towards loadingScene, the scene whose Loadings opens MyAdsManager.sceneToLoad.
 */
using UnityEngine;

public class GM_Complete_Level : MonoBehaviour {
	public static GM_Complete_Level ins;
	public GameObject boxFinish;
	public string nextScene;
	public string loadingScene = "Loadings";
	bool isComplete;

	void Awake(){
		ins = this;
	}

	public void Complete(){
		if(isComplete){
			return;
		}
		isComplete = true;
		boxFinish.SetActive(true);
	}

	public void NextLevel(){
		MyAdsManager.sceneToLoad = nextScene;
		Loading.ins.NextScene(loadingScene);
	}
}
