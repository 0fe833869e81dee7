/*
 * Checks SoundManager's mute groups, its saved on/off switches and the gameplay music fade. Muted
 * returns the distinct mute flags under a holder, so a one-element array means every source there
 * agrees.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class SoundTests
{
	static SoundManager Sound => SoundManager.Instance;

	static bool[] Muted(GameObject holder)
	{
		return holder.GetComponentsInChildren<AudioSource>().Select(source => source.mute).Distinct().ToArray();
	}

	[Fact]
	public void EachGroupMutesAndUnmutesEverySourceUnderItsHolderAlone()
	{
		Harness.Start();
		Harness.ToScene(4);
		// Sound off mutes only the fx holder and music off only the music holder, each switch
		// undoing its own group alone.
		Harness.Do("press SettingsButton", "press SoundOff");
		Assert.Equal(new[] { true }, Muted(Sound.fxObjectsHolder));
		Assert.Equal(new[] { false }, Muted(Sound.musicObjectsHolder));
		Harness.Do("press MusicOff", "press SoundOn");
		Assert.Equal(new[] { false }, Muted(Sound.fxObjectsHolder));
		Assert.Equal(new[] { true }, Muted(Sound.musicObjectsHolder));
		Harness.Do("press MusicOn");
		Assert.Equal(new[] { false }, Muted(Sound.musicObjectsHolder));
	}

	[Fact]
	public void ClickAndMusicPlayOnlyWhenSwitchedOnInTheSavedSettingsAndGivenAClip()
	{
		string prefs = Harness.NewPrefsFile();
		Harness.Start(prefsFile: prefs);
		// Fresh prefs switch both on with 1.
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
		Sound.Play_ButtonClick();
		Sound.Play_MenuMusic();
		Assert.True(Sound.buttonClick.isPlaying && Sound.menuMusic.isPlaying);
		// Without a clip, gameplay music does not start even when music is on.
		Sound.gameplayMusic.clip = null;
		Sound.Play_GameplayMusic();
		Assert.False(Sound.gameplayMusic.isPlaying);

		PlayerPrefs.SetInt("SoundOn", 0);
		PlayerPrefs.SetInt("MusicOn", 0);
		// A restart with both switches saved as 0 plays nothing, and stopping menu music leaves a
		// source played directly still playing.
		Harness.Start(prefsFile: prefs);
		Sound.Play_ButtonClick();
		Sound.Play_GameplayMusic();
		Assert.Equal(0, Sound.buttonClick.playCount + Sound.gameplayMusic.playCount);
		Sound.menuMusic.Play();
		Sound.Stop_MenuMusic();
		Assert.True(Sound.menuMusic.isPlaying);
	}

	[Fact]
	public void GameplayMusicFadesByAStepAFrameThenStopsAtItsFormerVolume()
	{
		Harness.Start();
		Harness.ToScene(4);
		AudioSource music = Sound.gameplayMusic;
		music.volume = 0.5f;
		Sound.Stop_GameplayMusic();
		// At volume 0.5 the fade drops 0.005 on the call and 0.005 each frame. The music stops
		// about two seconds later with its volume put back to 0.5.
		Assert.Equal(0.495f, music.volume, 4);
		Engine.Step();
		Assert.Equal(0.49f, music.volume, 4);
		Engine.Run(1.9f);
		Assert.True(music.isPlaying);
		Engine.Run(0.1f);
		Assert.False(music.isPlaying);
		Assert.Equal(0.5f, music.volume);

		Sound.Play_GameplayMusic();
		Sound.Stop_GameplayMusic();
		Engine.Run(1f);
		// A second stop during a fade still ends at 0.5. Playing during a fade cancels it at full
		// volume, and reloading scene 4 restarts the music.
		Sound.Stop_GameplayMusic();
		Engine.Run(1.1f);
		Assert.False(music.isPlaying);
		Assert.Equal(0.5f, music.volume);
		Sound.Play_GameplayMusic();
		Sound.Stop_GameplayMusic();
		Engine.Run(1f);
		Sound.Play_GameplayMusic();
		Engine.Run(3f);
		Assert.True(music.isPlaying);
		Assert.Equal(0.5f, music.volume);
		Sound.Stop_GameplayMusic();
		Application.LoadLevel(4);
		Engine.Run(3f);
		Assert.True(music.isPlaying);
	}
}
