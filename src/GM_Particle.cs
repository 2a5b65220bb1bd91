/*
 * Shows the shared particle effects: showParticle makes a copy of particles[index] at the given
 * spot and removes it after thoi_gian_huy seconds, once it has played.
 */
using UnityEngine;

public class GM_Particle : MonoBehaviour {
	public static GM_Particle ins;
	public GameObject[] particles;
	public float thoi_gian_huy = 3f;

	void Awake(){
		ins = this;
	}

	public void showParticle(int index, Transform where){
		GameObject obj = Instantiate(particles[index], where.position, Quaternion.identity);
		Destroy(obj, thoi_gian_huy);
	}
}
