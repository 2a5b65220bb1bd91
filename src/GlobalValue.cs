/*
 * Holds scene names, store link strings and yes/no button sprites set in the inspector, reached
 * through a static instance.
 */
using UnityEngine;

public class GlobalValue : MonoBehaviour
{
	public static GlobalValue instance;
	
	public string sceneHome = "home";
	public string sceneMenu = "menu";
	public string scenePlay = "play";
	public string moreGame = "https://play.google.com/store/apps/developer?id=Example+Developer";
	public string rate = "https://play.google.com/store/apps/developer?id=Example+Developer";
		
    public Sprite btYesDefault;
	public Sprite btYesActive;
    public Sprite btNoDefault;
    public Sprite btNoActive;

	void Start()
	{
		// Set in Start, so another script's Awake sees it still null.
		instance = this;
	}
}
