/*
 * Covers the start menu: the version label, the settings toggles and the two loading scenes.
 * DailyResetTests checks that loading Menu wipes the daily mission arrays only when the stored day
 * of year differs from today.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartShowsTheVersion()
	{
		Play.Start();
		// The label must carry the running Application.version.
		Assert.Contains("text txtCurrentVersion: Current version: " + Application.version, GameHost.Look());
	}

	[Fact]
	public void SettingsFlipSoundAndMusicThenClose()
	{
		Play.Start();
		Play.Tap("Setting");
		Play.Wait(0.5f);
		var setting = Play.Get<SettingController>();
		Play.Tap("Sound");
		Assert.Equal(0, GameManager.key_sound);
		// Each tap flips both the stored key and its tick, so a second Sound tap turns it back on.
		Assert.False(setting.TickedSound.activeSelf);
		Play.Tap("Music");
		Assert.Equal(0, GameManager.key_music);
		Assert.False(setting.TickedMusic.activeSelf);
		Play.Tap("Sound");
		Assert.Equal(1, GameManager.key_sound);
		Assert.True(setting.TickedSound.activeSelf);
		Play.Tap("Close");
		Play.Wait(0.5f);
		// Unity's overloaded equality reports the closed popup as null.
		Assert.True(setting == null);
	}

	[Fact]
	public void StartLoadsTheShopThroughTheLoadingBar()
	{
		Play.Start();
		Play.Tap("Start");
		Play.Wait(0.1f);
		Assert.Equal("LoadingShop", Engine.sceneName);
		var bar = Play.Get<LoadingController>().clipBar;
		Play.Wait(2.0f);
		// Two seconds in, the loading bar's clip sits at 0.993. Half a second later MenuShop has
		// loaded.
		Assert.Equal(0.993f, bar.ClipRect.x, 3);
		Play.Wait(0.5f);
		Assert.Equal("MenuShop", Engine.sceneName);
	}

	[Fact]
	public void GamePlayLoadingLoadsTheBattle()
	{
		Play.Start();
		Play.Load("LoadingGamePlay");
		Play.Wait(2.6f);
		Assert.Equal("GamePlay", Engine.sceneName);
	}
}

public class DailyResetTests
{
	[Fact]
	public void TheDailyMissionsAreWipedOnceADay()
	{
		Play.Start();
		// Start stores today's day of year. Reloading Menu on the same day keeps daily progress
		// and claims.
		Assert.Equal(System.DateTime.Now.DayOfYear, GameManager._dayYear);
		GameManager.progressMisionDaily[0] = 5;
		GameManager.receiveMisionDaily[0] = 1;
		Play.Load("Menu");
		Assert.Equal(5, GameManager.progressMisionDaily[0]);
		Assert.Equal(1, GameManager.receiveMisionDaily[0]);
		// Day 0 never equals DayOfYear, which runs from 1 to 366, so the next load treats it as a
		// new day and clears both arrays.
		GameManager._dayYear = 0;
		Play.Load("Menu");
		Assert.Equal(0, GameManager.progressMisionDaily[0]);
		Assert.Equal(0, GameManager.receiveMisionDaily[0]);
	}
}
