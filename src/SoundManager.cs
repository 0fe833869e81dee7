/*
 * Plays the game's effect and music clips, each from an AudioSource set in the inspector, through
 * public Play/Stop methods reached via the static Instance, and stays alive across scene loads.
 * Muting works by group, flipping mute on every child AudioSource under the effects or music
 * holder. The static soundOn and musicOn flags, loaded from PlayerPrefs in Start, gate only the
 * button click and the music methods. Each scene load swaps the menu and gameplay tracks by scene
 * index.
 */
using UnityEngine;
using System.Collections;

	public class SoundManager : MonoBehaviour {

		public static bool forceTurnOff;

		public AudioSource buttonClick;
		public AudioSource popupArrive;
		public AudioSource popupDepart;
		public AudioSource unlockHospital;
		public AudioSource inappBought;

		public AudioSource hospitalSwipe;
		public AudioSource catPlay;
		public AudioSource thermometerFill;

		public AudioSource icebag;
		public AudioSource noseDrops;
		public AudioSource syrup;
		public AudioSource highFive;
		public AudioSource catWalking;
		public AudioSource mouthBacteriaJump;
		public AudioSource bacteriaKill;
		public AudioSource successParticle;
		public AudioSource spray;
		public AudioSource thornPull;
		public AudioSource tickRemove;
		public AudioSource creme;
		public AudioSource rubbing;
		public AudioSource brokenBoneFound;
		public AudioSource boneMatched;
		public AudioSource bandage;
		public AudioSource shaving;
		public AudioSource woundPatched;
		public AudioSource plaster;
		public AudioSource turnOnLamp;
		public AudioSource teethDrill;
		public AudioSource teethPolisher;
		public AudioSource ultrasound;
		public AudioSource chewing;
		public AudioSource crane;
		public AudioSource snakeCought;
		public AudioSource liquidPouring;
		public AudioSource wrongLiquid;
		public AudioSource vakcine;
		public AudioSource characterKuka;

		public AudioSource loadingSwoosh;
		public AudioSource loadingTextCome;
		public AudioSource loadingJump;

		public AudioSource bell;

		public AudioSource menuMusic;
		public AudioSource gameplayMusic;
		/// <summary>
		/// Parents whose children are the AudioSources that the TurnOn/TurnOff methods mute as a
		/// group; every child must carry an AudioSource or the loop throws.
		/// </summary>
		public GameObject musicObjectsHolder;
		public GameObject fxObjectsHolder;

		private static SoundManager instance;
		/// <summary>
		/// Lazily finds the first SoundManager in the loaded scenes and caches it; it stays null if
		/// none exists, so callers that dereference it then throw.
		/// </summary>
		public static SoundManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = UnityEngine.Object.FindObjectOfType(typeof(SoundManager)) as SoundManager;
				}
				return instance;
			}
		}

		public void TurnOnSound()
		{
				// Only mute is changed; soundOn and the PlayerPrefs values stay as they were.
				foreach (Transform child in fxObjectsHolder.transform) 
				{
						child.GetComponent<AudioSource> ().mute = false;
				}
		}

		public void TurnOffSound()
		{
				foreach (Transform child in fxObjectsHolder.transform) 
				{
						child.GetComponent<AudioSource> ().mute = true;
				}
		}

		public void TurnOnMusic()
		{
				foreach (Transform child in musicObjectsHolder.transform) 
				{
						child.GetComponent<AudioSource> ().mute = false;
				}
		}

		public void TurnOffMusic()
		{
				foreach (Transform child in musicObjectsHolder.transform) 
				{
						child.GetComponent<AudioSource> ().mute = true;
				}
		}

		/// <summary>
		/// 1 means on and any other value off; these gate only Play_ButtonClick and the music
		/// methods, while the other Play methods play regardless and rely on the group mute.
		/// </summary>
		public static int musicOn = 1;
		public static int soundOn = 1;

		// Use this for initialization
		void Start () {

			// Keeping the object across loads lets OnLevelWasLoaded see every later scene change
			// and keeps the music playing through it.
			DontDestroyOnLoad(this.gameObject);
		// Both keys are written together on first run, so the presence of SoundOn is taken to mean
		// MusicOn exists too.
		if (PlayerPrefs.HasKey ("SoundOn")) 
		{
			musicOn = PlayerPrefs.GetInt("MusicOn");			
			soundOn = PlayerPrefs.GetInt("SoundOn");			
		}
		else
		{
			PlayerPrefs.SetInt("SoundOn", 1);
			PlayerPrefs.SetInt("MusicOn", 1);
			musicOn = 1;
			soundOn = 1;
		}


		// Stops the device screen from dimming or sleeping while the game is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
		
		void OnLevelWasLoaded(int level)
		{
			// Scenes 2 and 3 start the menu music only if it is not already playing.
			if((level==(int)levels.HospitalSelect || level == (int)levels.HospitalMenu) && !menuMusic.isPlaying)
			{
				menuMusic.Play();
			}
			// Gameplay music is stopped on every load and restarted only for scene 4, which also
			// silences the menu track; a running fade ends first, so it cannot stop that restart.
			EndGameplayFade();
			gameplayMusic.Stop();
			if(level==(int)levels.DoctorMenu)
			{
				menuMusic.Stop();
				gameplayMusic.Play();
			}
		}

		public void Play_ButtonClick()
		{
		if(buttonClick.clip!=null && soundOn==1)
			{
			buttonClick.Play();
			}
		}

		public void Play_MenuMusic()
		{
		if(menuMusic.clip!=null && musicOn==1)
			{
				menuMusic.Play();
			}
		}

		public void Stop_MenuMusic()
		{
		// With musicOn not 1 the call does nothing, so the track keeps its current play state.
		if(menuMusic.clip!=null && musicOn==1)
			{
				menuMusic.Stop();
			}
		}

		// The gameplay music's running fade, if any, and the volume the music had before it.
		private IEnumerator gameplayFade;
		private float gameplayVolume;

		public void Play_GameplayMusic()
		{
			if(gameplayMusic.clip!=null && musicOn==1)
			{
				EndGameplayFade();
				gameplayMusic.Play();
			}
		}

		public void Stop_GameplayMusic()
		{
			if(gameplayMusic.clip!=null && musicOn==1 && gameplayFade==null)
			{
			// Fades instead of stopping at once: at 0.005 per frame, a volume of 1 takes 200
			// frames, about 3.3 seconds at 60 fps. A second stop leaves the running fade alone.
			StartCoroutine (gameplayFade = FadeOut (gameplayMusic, 0.005f));	
			}
		}

		// Ends a running fade at once and gives the gameplay music back its volume.
		void EndGameplayFade()
		{
			if(gameplayFade!=null)
			{
				StopCoroutine(gameplayFade);
				gameplayFade=null;
				gameplayMusic.volume=gameplayVolume;
			}
		}


		/// <summary>
		/// Unlike Play_ButtonClick, these helpers skip the soundOn and clip checks and call Play
		/// directly.
		/// </summary>
		public void PlayButtonSound()
		{
			buttonClick.Play();
		}

		public void PlayPopupArriveSound()
		{
			popupArrive.Play();
		}

		public void PlayPopupDepartSound()
		{
			popupDepart.Play();
		}

	public void PlayInappBoughtSound()
	{
		inappBought.Play();
	}

		public void PlayUnlockHospitalSound()
		{
			unlockHospital.Play();
		}

		public void PlayHospitalSwipeSound()
		{
			hospitalSwipe.Play();
		}

		public void PlayCatSound()
		{
			catPlay.Play();
		}

		public void PlayThermometerFillSound()
		{
			thermometerFill.Play();
		}

	public void PlayIceBagSound()
	{
		icebag.Play();
	}



	public void PlayNoseDropsSound()
	{
		noseDrops.Play();
	}

	public void StopNoseDropsSound()
	{
		noseDrops.Stop();
	}

	public void PlaySyrupSound()
	{
		syrup.Play();
	}

	public void PlayHighFiveSound()
	{
		highFive.Play();
	}

	public void PlayCatWalkingSound()
	{
		catWalking.Play();
	}

	public void PlayBacteriaJumpSound()
	{
		mouthBacteriaJump.Play();
	}

	public void PlayBacteriaKillSound()
	{
		bacteriaKill.Play();
	}

	public void PlaySuccessParticleSound()
	{
		successParticle.Play();
	}

	public void PlaySpraySound()
	{
		spray.Play();
	}

	public void StopSpraySound()
	{
		spray.Stop();
	}

	public void PlayThornPullSound()
	{
		thornPull.Play();
	}

	public void PlayTickRemoveSound()
	{
		tickRemove.Play();
	}

	public void PlayCremeSound()
	{
		creme.Play();
	}

	public void StopCremeSound()
	{
		creme.Stop();
	}

	public void PlayRubbingSound()
	{
		rubbing.Play();
	}

	public void StopRubbingSound()
	{
		rubbing.Stop();
	}

	public void PlayBrokenBoneFoundSound()
	{
		brokenBoneFound.Play();
	}

	public void PlayBoneMatchedSound()
	{
		boneMatched.Play();
	}

	public void PlayBandageSound()
	{
		bandage.Play();
	}

	public void StopBandageSound()
	{
		bandage.Stop();
	}

	public void PlayShavingSound()
	{
		shaving.Play();
	}

	public void StopShavingSound()
	{
		shaving.Stop();
	}

	public void PlayWoundPatchedSound()
	{
		woundPatched.Play();
	}

	public void PlayPlasterSound()
	{
		plaster.Play();
	}

	public void PlayTurnOnLampSound()
	{
		turnOnLamp.Play();
	}

	public void PlayTeethDrillSound()
	{
		teethDrill.Play();
	}

	public void StopTeethDrillSound()
	{
		teethDrill.Stop();
	}

	public void PlayTeethPolishSound()
	{
		teethPolisher.Play();
	}

	public void StopTeethPolishSound()
	{
		teethPolisher.Stop();
	}

	public void PlayUltrasoundSound()
	{
		ultrasound.Play();
	}

	public void StopUltrasoundSound()
	{
		ultrasound.Stop();
	}

	public void PlayCraneSound()
	{
		crane.Play();
	}

	public void PlayChewingSound()
	{
		chewing.Play();
	}

	public void PlaySnakeCaughtSound()
	{
		snakeCought.Play();
	}

	public void PlayLiquidPourSound()
	{
		liquidPouring.Play();
	}

	public void PlayWrongLiquidSound()
	{
		wrongLiquid.Play();
	}

	public void PlayVakcineSound()
	{
		vakcine.Play();
	}

	public void PlayLoadingSwooshSound()
	{
		loadingSwoosh.Play();
	}

	public void PlayLoadingTextComeSound()
	{
		loadingTextCome.Play();
	}

	public void PlayLoadingJumpSound()
	{
		loadingJump.Play();
	}

	public void PlayBellSound()
	{
		bell.Play();
	}

	/// <summary>
	/// MoveTowards never overshoots, so the volume reaches exactly 0 and the loop ends; a source
	/// already at 0 stops at once.
	/// </summary>
	private IEnumerator FadeOut (AudioSource sound, float volumeStepPerFrame) {
		gameplayVolume = sound.volume;       
		while (sound.volume != 0) {
			sound.volume = Mathf.MoveTowards(sound.volume, 0, volumeStepPerFrame);
			yield return null; 
		}
		sound.Stop ();
		// Restoring the volume after Stop means the next Play starts at the level the source had
		// before the fade.
		sound.volume = gameplayVolume;
		gameplayFade = null;
	}

}
