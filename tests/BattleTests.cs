/*
 * Drives the battle scene through the Play and GameHost helpers. Each test enters a stage and acts
 * through taps, joystick messages or direct calls on the player. It advances simulated time with
 * Play.Wait and then checks scene objects, Spine animation names and static GameManager fields.
 * Every wait must outlast the delay the following assert depends on, or the check reads state that
 * has not changed yet. Loops that kill enemies or walk are capped by a count, so a missing gate or
 * win fails the assert instead of spinning forever.
 */
using System.Linq;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class BattleTests
{
	/// <summary>
	/// Looked up on each call instead of kept in a field, so a test that reloads the battle reads
	/// the new scene's player.
	/// </summary>
	static PlayerController Player() { return Play.Get<PlayerController>(); }
	static string Anim() { return Player().skeletonAnimationHead.AnimationName; }

	[Fact]
	public void EnteringAStageLaysOutTheMapPlayerHudMusicAndWaves()
	{
		var ui = Play.Battle(0);
		var map = Play.Get<MapGamePlay>();
		// The player is placed at the map's start point on x.
		Assert.Equal(map.pointStart.position.x, ui._Player.position.x);
		var look = GameHost.Look();
		Assert.Contains("text textMeshStage: Stage 1-1", look);
		Assert.Contains("text textMeshCoin: 20000", look);
		Assert.Contains("text textMeshbottleHealth: 1000", look);
		Assert.Equal("Normal", ui.AudioGamePlay.lastPlayed.name);
		// A quarter second in, the hammer has turned into the 90 to 270 degree band about z.
		Play.Wait(0.25f);
		Assert.InRange(Play.Get<HammerRotate>().transform.rotation.eulerAngles.z, 90f, 270f);
		// Three seconds in all, the first wave has spawned, and every enemy in it has id 0.
		Play.Wait(2.75f);
		Assert.NotEmpty(GameManager.Enemy);
		Assert.All(GameManager.Enemy, e => Assert.Equal(0, e.GetComponent<EnemyController>().id));
	}

	[Fact]
	public void TheJoystickTurnsAndRunsAndJumpsTwice()
	{
		var ui = Play.Battle(0);
		float x = ui._Player.position.x;
		// A (1, 0) joystick vector pushes right: the head is not flipped, it runs, and half a
		// second covers more than one unit.
		GameHost.Send("Player", "OnMoveJoy", new[] { 1f, 0f });
		Play.Wait(0.5f);
		Assert.False(Player().skeletonAnimationHead.skeleton.flipX);
		Assert.Equal("running", Anim());
		Assert.True(ui._Player.position.x > x + 1);
		GameHost.Send("Player", "OnMoveJoy", new[] { -1f, 0f });
		Play.Wait(0.1f);
		Assert.True(Player().skeletonAnimationHead.skeleton.flipX);
		// Stopping returns the head to the idle "waiting" animation before the jump taps.
		GameHost.Send("Player", "OnStopPlayer", new float[0]);
		Play.Wait(0.1f);
		Assert.Equal("waiting", Anim());
		// Two taps in the air give two distinct animations, jumpOne and then jumpTwo.
		Play.Tap("Jump");
		Play.Wait(0.1f);
		Assert.Equal("jumpOne", Anim());
		Play.Tap("Jump");
		Play.Wait(0.1f);
		Assert.Equal("jumpTwo", Anim());
	}

	[Fact]
	public void TheBoysSwordHitsOnlyEnemiesInReach()
	{
		Play.Battle(0);
		// Dummies sit at x offsets -2, 3 and -4 from the player. Only the one at -2 loses hp, so
		// the swing's reach covers that spot and neither of the others.
		var near = Play.Dummy(-2);
		var far = Play.Dummy(3);
		var behind = Play.Dummy(-4);
		// A short wait before hp is read lets the spawned dummies finish setting up.
		Play.Wait(0.05f);
		float hp = near.hp;
		Play.Tap("Attack");
		Play.Wait(0.3f);
		Assert.True(near.hp < hp);
		Assert.Equal(hp, far.hp);
		Assert.Equal(hp, behind.hp);
	}

	[Fact]
	public void ASwordKillLeavesTheDeadListedUntilItIsGone()
	{
		Play.Battle(0);
		var behind = Play.Dummy(-4);
		var ahead = Play.Dummy(-2);
		Play.Wait(0.05f);
		// One hp makes any landed swing lethal.
		ahead.hp = 1;
		Play.Tap("Attack");
		Play.Wait(0.3f);
		// countEnemy counts the kill at once, yet the dead object stays in GameManager.Enemy, kept
		// in spawn order, for about half a second more.
		Assert.Equal(1, GameManager.countEnemy);
		Assert.Equal(new[] { behind.gameObject, ahead.gameObject }, GameManager.Enemy);
		Play.Wait(0.5f);
		Assert.Equal(new[] { behind.gameObject }, GameManager.Enemy);
	}

	[Fact]
	public void AfterASwapTheGirlShoots()
	{
		var ui = Play.Battle(0, 0);
		// Tapping BGGirl swaps heroes. The 3.5 second wait outlasts the swap before Attack is
		// tapped.
		Play.Tap("BGGirl");
		Play.Wait(3.5f);
		Play.Tap("Attack");
		Play.Wait(0.25f);
		var bullet = Play.Get<BulletController>();
		Assert.NotNull(bullet);
		// The girl's bullet reports isright 0 and appears to the right of the player.
		Assert.Equal(0, bullet.isright);
		Assert.True(bullet.transform.position.x > ui._Player.position.x);
	}

	[Fact]
	public void ClearingAWayOpensTheGateAndClearingTheLastWins()
	{
		Play.Battle(0);
		Play.Wait(5f);
		Assert.NotEmpty(GameManager.Enemy);
		Assert.Null(Play.Find("NextStage"));
		// Each round kills everything and waits a second, so new waves can spawn until the
		// NextStage gate appears, for at most 30 rounds.
		for (int s = 0; s < 30 && Play.Find("NextStage") == null; s++) { Play.KillAll(); Play.Wait(1f); }
		var gate = Play.Find("NextStage");
		// The gate is expected at x 8.
		Assert.Equal(8f, gate.transform.position.x);
		GameHost.Send("Player", "OnMoveJoy", new[] { 1f, 0f });
		// The gate is compared with null through Unity's overloaded equality, which becomes true
		// once the object is destroyed as the player walks into it.
		for (int s = 0; s < 16 && gate != null; s++) Play.Wait(0.5f);
		Assert.True(gate == null);
		GameHost.Send("Player", "OnStopPlayer", new float[0]);
		Assert.False(GameManager.isWin);
		for (int s = 0; s < 30 && !GameManager.isWin; s++) { Play.KillAll(); Play.Wait(1f); }
		Assert.True(GameManager.isWin);
		Assert.NotNull(Play.Find("Complete"));
		// Stage 48 must also reach a gate; it gets up to 60 kill rounds.
		Play.Battle(48);
		for (int s = 0; s < 60 && Play.Find("NextStage") == null; s++) { Play.KillAll(); Play.Wait(1f); }
		Assert.NotNull(Play.Find("NextStage"));
	}

	[Fact]
	public void WinningShowsTheWinBoardWhoseButtonsDoWhatTheySay()
	{
		// Stage 9 wins on a boss kill, and 4.1 seconds lets the win board appear. Winning it
		// raises key_stage to 10.
		Play.Battle(9);
		Play.KillAll();
		Play.Wait(4.1f);
		Assert.Equal(10, GameManager.key_stage);
		Play.Tap("Replay");
		Play.Wait(0.1f);
		// Replay reloads the same stage 9, while Next below loads stage 10, both through
		// LoadingGamePlay.
		Assert.Equal(("LoadingGamePlay", 9), (Engine.sceneName, GameManager.stage));
		Play.Battle(9);
		Play.KillAll();
		Play.Wait(4.1f);
		Play.Tap("Next");
		Play.Wait(0.1f);
		Assert.Equal(("LoadingGamePlay", 10), (Engine.sceneName, GameManager.stage));
		Play.Battle(9);
		Play.KillAll();
		Play.Wait(4.1f);
		Play.Tap("BackMap");
		Play.Wait(0.1f);
		Assert.Equal("LoadingShop", Engine.sceneName);
	}

	[Fact]
	public void InTheTutorialTheWinBoardOffersOnlyTheMap()
	{
		// With the extra argument set, the same win offers only BackMap.
		Play.Battle(9, 1);
		Play.KillAll();
		Play.Wait(4.1f);
		var look = GameHost.Look();
		Assert.Contains("BackMap", look);
		Assert.DoesNotContain("Next", look);
		Assert.DoesNotContain("Replay", look);
	}

	[Fact]
	public void TheFirstDeathSwapsHeroesAndTheSecondLoses()
	{
		Play.Battle(0);
		// 999999 damage is lethal. The first death shows BGMoBoy and, a second later, still no
		// lose board.
		Player().get_HitEnemy(999999, 0);
		Assert.True(Play.Find("BGMoBoy").activeSelf);
		Play.Wait(1f);
		Assert.Null(Play.Get<SystemLoseController>());
		// A second lethal hit one second after the first leaves isLose false three seconds on. A
		// third hit sets it at once, and the lose board follows 2.1 seconds later.
		Player().get_HitEnemy(999999, 0);
		Play.Wait(3f);
		Assert.False(GameManager.isLose);
		Player().get_HitEnemy(999999, 0);
		Assert.True(GameManager.isLose);
		Play.Wait(2.1f);
		Assert.NotNull(Play.Get<SystemLoseController>());
		// Losing sets mission progress entries 15 to 18 to 1.
		Assert.Equal(new[] { 1, 1, 1, 1 }, GameManager.progressMision.Skip(15).Take(4));
		Play.Tap("Replay");
		Play.Wait(0.1f);
		Assert.Equal("LoadingGamePlay", Engine.sceneName);
		Play.Battle(0);
		// After Poison, a lethal hit again leads to no loss but to the BGMoBoy swap.
		Player().Poison();
		Player().get_HitEnemy(999999, 0);
		Play.Wait(3f);
		Assert.False(GameManager.isLose);
		Assert.True(Play.Find("BGMoBoy").activeSelf);
	}

	[Fact]
	public void AHitIsDodgedOrFlooredAtTheStagesMinimum()
	{
		// Stat overrides are set between Start and Load so the scene reads them. Dodge 1000 gives
		// a Miss and leaves health at 10000.
		Play.Start();
		GameManager.DodgeBoy = 1000;
		Play.Load("GamePlay");
		Player().get_HitEnemy(500, 0);
		Play.Wait(0.05f);
		Assert.Equal("10000", Play.Find("textMeshHealth").GetComponent<tk2dTextMesh>().text);
		Assert.NotNull(Play.Find("Miss"));
		Play.Start();
		// With DefPhyBoy 100, a 50 hit would reduce to nothing, but health drops from 10000 to
		// 9980, so 20 is still taken.
		GameManager.DefPhyBoy = 100;
		Play.Load("GamePlay");
		Player().get_HitEnemy(50, 0);
		Play.Wait(0.05f);
		Assert.Equal("9980", Play.Find("textMeshHealth").GetComponent<tk2dTextMesh>().text);
	}

	[Fact]
	public void PauseStopsTimeUntilContinueAndLeadsBackToTheMap()
	{
		Play.Battle(0);
		Play.Tap("Pause");
		// Pause stops time at once. The panel's own buttons still respond during the half second
		// wait.
		Assert.Equal(0f, Time.timeScale);
		Play.Wait(0.5f);
		Play.Tap("Sound");
		Assert.Equal(0, GameManager.key_sound);
		Play.Tap("Music");
		Assert.Equal(0, GameManager.key_music);
		Play.Tap("Continue");
		// Continue restores a time scale of 1, and the pause panel is gone half a second later.
		Assert.Equal(1f, Time.timeScale);
		Play.Wait(0.5f);
		Assert.Null(Play.Get<SystemPauseController>());
		Play.Tap("Pause");
		Play.Wait(0.5f);
		Play.Tap("Backmap");
		Play.Wait(0.1f);
		Assert.Equal("LoadingShop", Engine.sceneName);
	}

	[Fact]
	public void ZoomTogglesTheCameras()
	{
		var ui = Play.Battle(0);
		// The first camera starts at 0.8 zoom. Tapping Zoom hides the button until the 0.6 second
		// change to 1.1 and 1.3 ends, with isZoom back to false.
		Assert.Equal(0.8f, ui.tk2Camera[0].ZoomFactor);
		Play.Tap("Zoom");
		Assert.DoesNotContain("Zoom", GameHost.Look());
		Play.Wait(0.6f);
		Assert.False(GameManager.isZoom);
		Assert.Equal(1.1f, ui.tk2Camera[0].ZoomFactor, 3);
		Assert.Equal(1.3f, ui.tk2Camera[1].ZoomFactor, 3);
		Assert.Contains("Zoom", GameHost.Look());
	}
}
