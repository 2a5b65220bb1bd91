/*
 * Lets the player drag an item: picking it up hides its icon, shows the help action and copies the
 * main renderer's colour to every sub-renderer, and letting go of it reverses these steps. Prepare
 * caches the renderer that both handlers read, so it must run before them.
 */
using UnityEngine;

public class Lv8_KeoVatPham : CanHold {
	
	public GameObject icon;
	public GameObject helpAction;

	Renderer ren;
	public Renderer[] sub_ren;
	
	public override void Prepare(){
		ren = GetComponent<Renderer>();

	}
	
	public override void StartHold(){
        icon.SetActive(false);
        helpAction.SetActive(true);
        // The same colour, alpha included, goes to every sub-renderer, so all parts of the item
        // match the main renderer.
        Color tmp = ren.material.color;
		tmp.a = 255f;
		ren.material.color = tmp;
		for(int i = 0; i < sub_ren.Length; i++){
			sub_ren[i].material.color = tmp;
		}
	}
	
	public override void Moving(){
	}
	
	public override void EndMove(){
        icon.SetActive(true);
        helpAction.SetActive(false);
        Color tmp = ren.material.color;
		// This is the value the alpha returns to on release, after StartHold raised it to 255.
		tmp.a = 1f;
		ren.material.color = tmp;
		for(int i = 0; i < sub_ren.Length; i++){
			sub_ren[i].material.color = tmp;
		}
	}
	
	public override void FinishHold(){
	}
	
	public override void End(){
	}

    /// <summary>
    /// Lv8_VaChamSuaRuaMat and Lv8_VaChamXongHoi call this when the item reaches its target.
    /// </summary>
    public void hideHelp()
    {
        helpAction.SetActive(false);
    }
}
