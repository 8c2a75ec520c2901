/*
 * Drives the stage-select scene from a fresh game state and checks its markers, previews, bonus
 * map and tutorial hand. Enter sets the tutorial step, map and progress before loading, then
 * returns every StageController in the order the engine lists them. Taps go through the host's
 * buttons, so only tappable markers can open a preview.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectStageTests
{
	/// <summary>
	/// The tutorial step defaults to 6, as in the shop tests; the hand test passes 0.
	/// </summary>
	static StageController[] Enter(int map, int keyStage, int tutorial = 6)
	{
		Play.Start();
		GameManager.Tutorial = tutorial;
		GameManager.idMap = map;
		GameManager.key_stage = keyStage;
		Play.Load("SelectStage");
		// Markers are gathered only after a short run past the two load frames.
		Play.Wait(0.05f);
		return Engine.AllObjects().Select(g => g.GetComponent<StageController>()).Where(s => s != null).ToArray();
	}

	[Fact]
	public void TheChosenMapShowsItsTenMarkersByProgress()
	{
		// Map 1 at progress 13 shows markers 10 to 19 labelled 2-1 to 2-10: marker 12 is cleared
		// with a star, 13 is current, 14 is dimmed, and only the four up to 13 are buttons.
		var stages = Enter(1, 13);
		Assert.Equal(Enumerable.Range(10, 10), stages.Select(s => s.indexStage));
		Assert.Equal(Enumerable.Range(1, 10).Select(n => "2-" + n), stages.Select(s => s.textMeshStage.shown));
		Assert.True(stages[2]._star.activeSelf);
		Assert.Equal("stageIcon2", stages[2].Sprite.spriteName);
		Assert.Equal("stageIcon1", stages[3].Sprite.spriteName);
		Assert.NotNull(Play.Find("SelectStage/ArrowStage"));
		Assert.Equal(0.4f, stages[4].Sprite.color.a);
		Assert.Equal("stageIconBoss", stages[9].Sprite.spriteName);
		Assert.Equal(4, GameHost.Buttons().Count(g => g.name == "Stage"));
	}

	[Fact]
	public void AMarkerUnlocksWhenProgressReachesIt()
	{
		// Marker 5 needs progress 5 and marker 9 needs 9; one less leaves the collider off.
		Assert.False(Enter(0, 4)[5].GetComponent<BoxCollider>().enabled);
		Assert.True(Enter(0, 5)[5].GetComponent<BoxCollider>().enabled);
		Assert.False(Enter(0, 8)[9].GetComponent<BoxCollider>().enabled);
		Assert.True(Enter(0, 9)[9].GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void TappingAMarkerOpensItsPreviewWhichCloses()
	{
		Enter(1, 13);
		// The fourth Stage button is marker 13, shown as 2-4.
		Play.Tap("Stage", 4);
		Assert.Equal(13, GameManager.stage);
		Play.Wait(0.3f);
		var preview = Play.Get<BattleController>();
		Assert.Equal("Stage 2-4", preview.textMeshStage.shown);
		var icons = Engine.AllObjects().Where(g => g.name == "Bonus").Select(g => g.GetComponent<tk2dSprite>().spriteName);
		Assert.Equal(GameManager.DataBonusStage[13].Select(i => GameManager.nameSpritebonus[i]), icons);
		Play.Tap("Close");
		Play.Wait(0.3f);
		Assert.Null(Play.Get<BattleController>());
	}

	[Fact]
	public void BattleLoadsTheStage()
	{
		Enter(0, 0);
		Play.Tap("Stage");
		Play.Wait(0.3f);
		Play.Tap("Battle");
		Play.Wait(0.1f);
		Assert.Equal("LoadingGamePlay", Engine.sceneName);
		Play.Wait(2.5f);
		Assert.Equal("GamePlay", Engine.sceneName);
		Assert.Contains("text textMeshStage: Stage 1-1", GameHost.Look());
	}

	[Fact]
	public void TheBonusMapOpensOnceItsMapIsCleared()
	{
		Enter(1, 19);
		Play.Tap("BonusMap");
		// Progress 19 leaves 2-10 uncleared, so a popup refuses the bonus map; at 20 it opens as
		// stage 52.
		Assert.Equal("Stage Locked!: Please clear stage 2-10 to unlock this stage!", MNPopup.shown.Last());
		Assert.Null(Play.Get<BattleController>());
		Enter(1, 20);
		Play.Tap("BonusMap");
		Assert.Equal(52, GameManager.stage);
		Play.Wait(0.3f);
		Assert.Equal("Evil\n\nFloor 1", Play.Get<BattleController>().textMeshStage.shown);
	}

	[Fact]
	public void TheFirstTutorialHandLeadsFromTheMarkerToBattle()
	{
		Enter(0, 0, 0);
		// With Tutorial 0 and TutorialNoSave 1, the hand sits over the Battle button.
		GameManager.TutorialNoSave = 1;
		Play.Tap("Stage");
		Play.Wait(0.3f);
		Assert.Equal(Play.Find("Battle").transform.position.x, Play.Get<TutorialController>().transform.position.x);
		Play.Tap("Hand");
		Play.Wait(0.1f);
		Assert.Equal("LoadingGamePlay", Engine.sceneName);
	}
}
