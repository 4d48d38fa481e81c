using UnityEngine;

/// <summary>
/// Survives scene loads so the music keeps playing from the title to the select screen.
/// </summary>
public class BackMusicFromTileToChoice : MonoBehaviour {
	
	private MyShared share;

	
	// Use this for initialization
	void Start () {
		this.share = MyShared.shared();
		
		// Loading the starting scene again adds another copy, since no existing one is checked
		// for.
		DontDestroyOnLoad(this.gameObject);
		
		// Plays only if sound is enabled when first started.
		this.PlayBackgroundMusic();
	}
	
	
	// 사운드가 켜졌을 경우만 호출됨
	public void PlayBackgroundMusic() {
		//   사운드가 OFF상태면 실행안되도록  
		if(this.share.isSoundEnable == false) {
			return;
		}
		
		// The clip is the one assigned on the AudioSource; looping is set right after playback
		// starts.
		this.audio.Play();
		this.audio.loop = true;
	}
	
	
	public void StopBackgroundMusic() {
		this.audio.Stop();
	}
}
