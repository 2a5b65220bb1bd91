/*
 * Plays the game's sounds. Clips come in groups: "ui" (buttons and popups), "effect" (tools) and
 * "done" (a step finished), plus the character's voices: hoan_thanh ("well done"), khen (praise)
 * and che (a negative reaction). PlayMusic plays over whatever is playing. PlaySingle uses the one
 * effect source; with khongLapLai it leaves the same clip alone while it still plays, since the
 * contact sounds call it again and again. PlaySingleLoop loops one clip at a time on the loop source,
 * until StopSingle names that clip or another loop takes its place. A clip the scene left out is skipped.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	public static AudioManager ins;
	public AudioClip[] ui;
	public AudioClip[] effect;
	public AudioClip[] done;
	public AudioClip[] hoan_thanh;
	public AudioClip[] khen;
	public AudioClip[] che;

	AudioSource single;
	AudioSource giong_noi;
	AudioSource music;
	AudioSource loop;

	void Awake(){
		ins = this;
		single = gameObject.AddComponent<AudioSource>();
		giong_noi = gameObject.AddComponent<AudioSource>();
		music = gameObject.AddComponent<AudioSource>();
		loop = gameObject.AddComponent<AudioSource>();
		loop.loop = true;
	}

	public void PlayMusic(string nhom, int index){
		AudioClip clip = layClip(nhom, index);
		if(clip == null){
			return;
		}
		// A one-shot plays over whatever this source is playing, so sounds overlap.
		music.PlayOneShot(clip);
	}

	public void PlaySingle(string nhom, int index = 0, bool khongLapLai = false){
		AudioClip clip = layClip(nhom, index);
		if(clip == null){
			return;
		}
		if(khongLapLai && single.clip == clip && single.isPlaying){
			return;
		}
		single.clip = clip;
		single.loop = false;
		single.Play();
	}

	public void PlaySingleLoop(string nhom, int index){
		AudioClip clip = layClip(nhom, index);
		if(clip == null || (loop.clip == clip && loop.isPlaying)){
			return;
		}
		loop.clip = clip;
		loop.Play();
	}

	public void StopSingle(string nhom, int index){
		if(loop.clip == layClip(nhom, index)){
			loop.Stop();
		}
	}

	public void HoanThanhAction(){
		playVoice(hoan_thanh);
	}

	public void KhenDepAction(bool isKhen){
		playVoice(isKhen ? khen : che);
	}

	// A new voice cuts the previous one, so the character never talks over itself.
	void playVoice(AudioClip[] list){
		if(list == null || list.Length == 0){
			return;
		}
		giong_noi.clip = list[Random.Range(0, list.Length)];
		giong_noi.loop = false;
		giong_noi.Play();
	}

	AudioClip layClip(string nhom, int index){
		AudioClip[] list = null;
		if(nhom == "ui"){
			list = ui;
		}else if(nhom == "effect"){
			list = effect;
		}else if(nhom == "done"){
			list = done;
		}
		if(list == null || index < 0 || index >= list.Length){
			return null;
		}
		return list[index];
	}
}
