/*
 * Checks what first and later starts write to PlayerPrefs and globals, the splash timing, menu and
 * gameplay music across scenes, a start-time logging script and the chained rich-text string
 * extensions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class StartTests
{
	[Fact]
	public void FirstStartWritesEveryDefaultAndLeavesTheSplashAfterSixSeconds()
	{
		Harness.Start();
		// A -1 default proves each key was written; a fresh start stores 0 stars, 0 for each
		// unlock-animation flag and "0" for each hospital and NemaReklama preference.
		Assert.Equal(0, PlayerPrefs.GetInt("StarsNumber", -1));
		for (int i = 2; i <= 8; i++)
		{
			Assert.Equal(0, PlayerPrefs.GetInt("World" + i + "UnlockAnimationPlayed", -1));
			Assert.Equal("0", PlayerPrefs.GetString("OtkljucanaBolnica" + i));
		}
		Assert.Equal("0", PlayerPrefs.GetString("NemaReklama"));
		Assert.Equal(new[] { 5, 10, 25, 50, 75, 95, 140 }, new[] { GlobalVariables.hospital2requirement, GlobalVariables.hospital3requirement,
			GlobalVariables.hospital4requirement, GlobalVariables.hospital5requirement, GlobalVariables.hospital6requirement,
			GlobalVariables.hospital7requirement, GlobalVariables.hospital8requirement });
		Assert.Equal(1, GlobalVariables.selectedHospital);
		// The splash stays in scene 0 through 5.9 seconds and has moved to the Loading scene by
		// 6.1.
		Engine.Run(5.9f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void LaterStartReadsTheSavedStarsAndOverwritesNoSavedValue()
	{
		string prefs = Harness.NewPrefsFile();
		Harness.Start(prefsFile: prefs);
		PlayerPrefs.SetInt("StarsNumber", 12);
		PlayerPrefs.SetInt("World2UnlockAnimationPlayed", 7);
		PlayerPrefs.SetString("OtkljucanaBolnica2", "jeste");
		PlayerPrefs.SetString("NemaReklama", "tacno");
		GlobalVariables.numberOfStars = 0;
		// Restarting on the same prefs file reloads the saved stars into the global and overwrites
		// none of the other saved values.
		Harness.Start(prefsFile: prefs);
		Assert.Equal(12, GlobalVariables.numberOfStars);
		Assert.Equal(7, PlayerPrefs.GetInt("World2UnlockAnimationPlayed"));
		Assert.Equal("jeste", PlayerPrefs.GetString("OtkljucanaBolnica2"));
		Assert.Equal("tacno", PlayerPrefs.GetString("NemaReklama"));
	}

	[Fact]
	public void MenuMusicStartsOnceThroughTheMenuScenesAndGivesWayToTheGameplayMusic()
	{
		Harness.Start();
		AudioSource menu = SoundManager.Instance.menuMusic;
		Harness.ToScene(3);
		// Menu music starts once and keeps playing through scenes 2 and 3. It gives way to
		// gameplay music in scene 4 and returns when scene 3 loads again.
		Harness.Do("press BackButton");
		Assert.Equal(1, menu.playCount);
		Assert.True(menu.isPlaying);
		Harness.Do("press PlayButton", "press World1");
		Assert.False(menu.isPlaying);
		Assert.True(SoundManager.Instance.gameplayMusic.isPlaying);
		Application.LoadLevel(3);
		Engine.Step();
		Assert.False(SoundManager.Instance.gameplayMusic.isPlaying);
		Assert.True(menu.isPlaying);
	}

	[Fact]
	public void TestScripLogsEachCharacterOfItsStringOnceALine()
	{
		Harness.Start();
		// Single-character log lines are sorted before joining, so the check holds whatever order
		// they are logged in.
		string logged = string.Concat(Engine.Logs.Where(line => line.Length == 1).OrderBy(c => c, System.StringComparer.Ordinal));
		Assert.Equal(string.Concat("Doctor".OrderBy(c => c)), logged);
	}

	[Fact]
	public void RichTextTagsNestInTheOrderTheyAreChained()
	{
		// The last call in a chain supplies the outermost tag.
		Assert.Equal("<b><color=red>Hit</color></b>", "Hit".Colored(Colors.red).Bold());
		Assert.Equal("<i><size=12><color=#ff8800>Hit</color></size></i>", "Hit".Colored("#ff8800").Sized(12).Italics());
	}
}
