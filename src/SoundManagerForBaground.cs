/*
 * Switches one AudioSource between looping gameplay and boss tracks, and skips playback while the
 * shared sound setting is off. Stopping is not gated.
 */
using UnityEngine;

public class SoundManagerForBaground : MonoBehaviour {
	
	public AudioClip cp_gameBackgroundMusic;
	public AudioClip cp_bossBackgroundMusic;

	private MyShared share;
	
	
	void Awake() {
		this.share = MyShared.shared();
	}

	
	public void BackgroundMusicForGamePlay() {	
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		// Only this method resets pitch to 1, so a pitch set elsewhere carries over into the boss
		// track.
		this.audio.pitch = 1.0f;
		this.audio.clip = this.cp_gameBackgroundMusic;
		this.audio.loop = true;
		this.audio.Play();
	}
	
	
	public void BackgroundMusicForBoss() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		this.audio.clip = this.cp_bossBackgroundMusic;
		this.audio.loop = true;
		this.audio.Play();
	}
	
	
	public void BackgroundMusicStop() {
		this.audio.Stop();
	}
}
