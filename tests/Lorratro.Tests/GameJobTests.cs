// One test for each job of the level game (PLAN section 8), played through the example's scenes.
using System.Linq;
using UnityEngine;
using Lorratro.Codebreaker;
using Lorratro.Game;
using Lorratro.Game.Signals;
using Lorratro.Game.Views.Characters.AI;
using Lorratro.Game.Views.Characters.Players;
using Lorratro.Game.Views.Global;
using Lorratro.Game.Views.Objects;
using Lorratro.Main.Model;
using Lorratro.Menu.Views;
using Xunit;
using L = LevelScene;

namespace Lorratro.Tests
{
	public class GameJobTests : GameTest
	{
		[Fact]
		public void Start_OpensLevelOneWithItsHudClockAndMusic()
		{
			Boot();
			Assert.Single(All<GameRoot>());
			Assert.Single(All<LevelRoot>());
			Assert.Single(All<CodebreakerRoot>());
			var ui = One<GameUIView>();
			Assert.Equal("Level 1", ui.levelNumber.text);

			UntilPlay();
			string shown = ui.timeText.text;
			Run(2);
			Assert.NotEqual(shown, ui.timeText.text);
			var music = ui.GetComponents<AudioSource>()[0];
			Assert.True(music.isPlaying);
			Assert.Equal("Level01Music", music.clip.name);
		}

		[Fact]
		public void Move_HoldWalksToTheLedgeJumpsAtItsWallAndATapClimbsIt()
		{
			Play();
			Put(Player, L.LadderWallLeft - 1);
			Hold(L.LedgeRight - 1, 1, 0.4f);
			Assert.True(Player.transform.position.x < L.LadderWallLeft - 1.5f);
			Hold(L.LedgeRight - 1, 4, 0.6f);
			Until(() => State == PlayerState.LEDGE, 2, "the ledge grabbed");
			Run(0.6f);
			Tap(L.LedgeRight - 1, 5);
			Until(() => State == PlayerState.GROUND, 1, "the climb to end");
			Run(0.5f);
			Assert.True(Player.transform.position.x < L.LedgeRight);
			Assert.Equal(L.LedgeTop + 0.9f, Player.transform.position.y, 1);
		}

		[Fact]
		public void Gadgets_TheDanceRayFromTheHudMakesTheSentryDanceAndCountsDown()
		{
			Play();
			var sentry = One<SentryView>();
			Put(Player, sentry.transform.position.x - 6);
			Assert.Equal("3", One<GameUIView>().danceButton.amount.text);
			Do("press DanceButton");
			Run(0.6f);
			Assert.False(Field<bool>(sentry, "active"));
			Assert.True(sentry.body.animator.GetBool("dance"));
			Assert.Equal("2", One<GameUIView>().danceButton.amount.text);
		}

		[Fact]
		public void Guards_TheSentrySeeingThePlayerCatchesHimAndShowsTheLoseScreen()
		{
			Play();
			var sentry = One<SentryView>();
			Put(Player, sentry.transform.position.x + 2.5f * sentry.body.transform.localScale.x);
			Run(1.5f);
			Assert.Equal(PlayerState.CAUGHT, State);
			Assert.False(One<GameUIView>().loseScreen.gameObject.activeSelf);
			Run(3);
			Assert.True(One<GameUIView>().loseScreen.gameObject.activeSelf);
			Assert.Equal(0, Time.timeScale);
		}

		[Fact]
		public void Alarms_CrossingTheLaserAlertsTheOverlayAndGuardsForFiveSeconds()
		{
			Play();
			var overlay = One<AlertOverlayView>().gameObject;
			var sentry = One<SentryView>();
			Until(() => Named("LaserBeam").activeSelf, 2 * L.LaserSeconds, "the laser's on phase");
			Put(Player, L.LaserX);
			Put(Player, L.SpawnX);
			Assert.True(overlay.activeSelf);
			Assert.True(Field<bool>(sentry, "alerted"));
			Assert.Equal(sentry.runSpeed, Field<float>(sentry, "currentSpeed"));
			Run(5);
			Assert.False(overlay.activeSelf);
			Assert.Equal(sentry.walkSpeed, Field<float>(sentry, "currentSpeed"));
		}

		[Fact]
		public void Terminals_KeysWaitForTheDemoAndAWonHackUnlocksTheDoorAndStopsTheLaser()
		{
			Play();
			var door = One<DoorView>();
			Put(Player, L.DoorTerminalX);
			Tap(L.DoorTerminalX, 1);
			Until(() => Named("MinigameCanvas").activeSelf, 1, "the minigame");
			Assert.Equal(PlayerState.HACKING, State);
			Assert.Contains("cannot be pressed", Key(5));
			Assert.Contains("cannot be pressed", Do("press Hint"));
			UntilRecital();
			Key(ShownCode().ToArray());
			Until(() => !Named("MinigameCanvas").activeSelf, 3, "the minigame to end");
			Assert.False(door.locked);
			Assert.Equal(PlayerState.GROUND, State);
			Assert.True(door.doorBody.GetComponent<Collider2D>().enabled);
			Put(Player, L.DoorX);
			Assert.False(door.doorBody.GetComponent<Collider2D>().enabled);

			// Hacked early in its on phase, the laser stays off past the hack, so crossing it is safe.
			var beam = Named("LaserBeam");
			Put(Player, L.LaserTerminalX);
			Until(() => !beam.activeSelf, 2 * L.LaserSeconds, "the laser's off phase");
			Until(() => beam.activeSelf, L.LaserSeconds + 1, "its on phase");
			Tap(L.LaserTerminalX, 1);
			UntilRecital();
			Key(ShownCode().ToArray());
			Until(() => !Named("MinigameCanvas").activeSelf, 3, "the minigame to end");
			Run(0.5f);
			Assert.False(beam.activeSelf);
			Put(Player, L.LaserX);
			Assert.False(One<AlertOverlayView>().gameObject.activeSelf);
		}

		[Fact]
		public void Exit_TheExitDoorRecordsStarsSavesShowsTheWinScreenAndNextLevelLoadsLevelTwo()
		{
			Play();
			Put(Player, L.ExitDoorX);
			Tap(L.ExitDoorX, 1);
			var ui = One<GameUIView>();
			var win = ui.winScreen;
			Until(() => win.gameObject.activeSelf, 4, "the win screen");
			Assert.Equal(0, Time.timeScale);
			Assert.Equal("1", win.levelText.text);
			Assert.Equal(ui.timeText.text, win.timeText.text);
			Assert.All(win.stars, star => Assert.Equal("StarUnlocked", star.sprite.name));
			Assert.Equal(1, PlayerPrefs.GetInt("levelUnlocked", 0));
			Assert.Equal(3, PlayerPrefs.GetInt("levelStars0", 0));

			Do("press NextLevel");
			Run(0.5f);
			Assert.Equal(1, Get<ILevelModel>().currentLevel);
			Assert.Equal("Level 2", One<GameUIView>().levelNumber.text);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void Pause_StopsTheClockMutesMusicResumesAndItsMenuButtonLeavesTheLevel()
		{
			Play();
			var ui = One<GameUIView>();
			Do("press Pause");
			Assert.True(ui.pauseView.gameObject.activeSelf);
			Assert.Equal(0, Time.timeScale);
			string shown = ui.timeText.text;
			Run(2);
			Assert.Equal(shown, ui.timeText.text);
			Do("press MusicToggle");
			Assert.Equal("Music Off", ui.pauseView.musicText.text);
			Assert.Equal(0, ui.GetComponents<AudioSource>()[0].volume);
			Assert.Equal(1, PlayerPrefs.GetInt("musicMuted", 0));

			Do("press Resume");
			Assert.False(ui.pauseView.gameObject.activeSelf);
			Run(2);
			Assert.NotEqual(shown, ui.timeText.text);

			Do("press Pause");
			Do("press Menu");
			Run(0.2f);
			Assert.Empty(All<GameRoot>());
			Assert.Empty(All<LevelRoot>());
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void LoseScreen_OpensTheTutorialAndReplaysTheLevel()
		{
			Play();
			Get<PlayerSpottedSignal>().Dispatch();
			var lose = One<GameUIView>().loseScreen;
			Run(3);
			Assert.True(lose.gameObject.activeSelf);
			Assert.Equal("1", lose.levelText.text);
			Do("press Tutorial");
			Assert.True(One<TutorialView>().gameObject.activeSelf);
			Assert.True(Named("Page1").activeSelf);
			Do("press TutorialClose");
			Assert.False(One<TutorialView>().gameObject.activeSelf);

			var level = One<LevelRoot>();
			Do("press Replay");
			Run(0.5f);
			Assert.NotSame(level, One<LevelRoot>());
			Assert.False(One<GameUIView>().loseScreen.gameObject.activeSelf);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void Tutorial_ItsTerminalOpensOnePageWithTimeStoppedAndTheMenusPageThroughIt()
		{
			Play();
			var tutorial = One<TutorialView>();
			Tap(L.TutorialTerminalX, 1);
			Assert.True(tutorial.gameObject.activeSelf);
			Assert.True(Named("Page1").activeSelf);
			Assert.False(tutorial.nextButton.activeSelf);
			Assert.Equal(0, Time.timeScale);
			Do("press TutorialClose");
			Assert.Equal(1f, Time.timeScale);

			Do("press Pause");
			Do("press Tutorial");
			Do("press TutorialNext");
			Assert.True(Named("Page2").activeSelf);
			Assert.False(Named("Page1").activeSelf);
			Do("press TutorialPrevious");
			Assert.True(Named("Page1").activeSelf);
			Do("press TutorialClose");
			Assert.False(tutorial.gameObject.activeSelf);
			Assert.Equal(0, Time.timeScale);
		}

		[Fact]
		public void Cutscenes_TheIntroHoldsPlayAndTheOutroEndsLevelTwoWithCaptionsOff()
		{
			Boot(null, 3);
			var intro = One<CutsceneView>();
			Assert.Equal("00:00", One<GameUIView>().timeText.text);
			Assert.Equal(0, GameConstants.sfxVolume);
			Hold(L.SpawnX + 8, 1, 1.3f);
			Assert.Equal(L.SpawnX, Player.transform.position.x, 1);
			Run(3);
			Assert.False(intro);
			Assert.Equal(1, GameConstants.sfxVolume);

			Saved("levelUnlocked", 1);
			Saved("captionsOn", 0);
			Play();
			Assert.Empty(All<CutsceneView>());
			Put(Player, L.ExitTerminalX);
			Tap(L.ExitTerminalX, 1);
			Until(() => All<CutsceneView>().Any(), 3, "the outro");
			Run(0.1f);
			var outro = One<CutsceneView>();
			Assert.All(outro.Subtitles, caption => Assert.False(caption.GetComponent<UnityEngine.UI.Text>().enabled));
			Assert.False(One<GameUIView>().winScreen.gameObject.activeSelf);
			Until(() => One<GameUIView>().winScreen.gameObject.activeSelf, 7, "the win screen after the outro");
		}

		[Fact]
		public void HeadHunter_TheCameraShowsTheExitWithTheHudHiddenThenReturns()
		{
			Boot(null, 7);
			var camera = One<CameraView>();
			Assert.False(camera.hud.activeSelf);
			Assert.False(Player.enabled);
			Assert.False(GameConstants.enableTimer);
			Assert.True(camera.transform.position.x > L.ExitDoorX - 2);
			Assert.Equal("headHunter", One<ExitDoorView>().GetComponent<Animator>().lastTrigger);
			Run(5);
			Assert.True(camera.hud.activeSelf);
			Assert.True(Player.enabled);
			Assert.True(GameConstants.enableTimer);
			Assert.True(camera.transform.position.x < L.SpawnX + 3);
		}

		[Fact]
		public void Vents_ThePlayerComesOutAtTheLinkedVentAndATapLetsHimOut()
		{
			Play();
			Put(Player, L.VentAX);
			Tap(L.VentAX, 1);
			Assert.Equal(PlayerState.VENT, State);
			Assert.False(Player.GetComponent<Collider2D>().enabled);
			Run(0.6f);
			Assert.Equal(L.VentBX, Player.transform.position.x, 1);
			Tap(L.VentBX + 3, 3);
			Assert.Equal(PlayerState.GROUND, State);
			Assert.True(Player.GetComponent<Collider2D>().enabled);
			Assert.All(All<VentView>(), vent => Assert.False(Field<bool>(vent, "entered")));
		}

		[Fact]
		public void LevelObjects_PlatformCyclesTrapHidesUnderThePlayerLockedDoorStaysShutAGuardHoldsTheLaserOff()
		{
			Boot(null, 6.5f);
			var platform = One<DisapearingPlatformView>();
			var solid = platform.GetComponent<Collider2D>();
			Assert.True(solid.enabled);
			Run(1);
			Assert.False(solid.enabled);
			Assert.Equal("disPlatOff", platform.GetComponent<tk2dSprite>().spriteName);
			Run(4);
			Assert.True(solid.enabled);

			UntilPlay();
			var trap = One<FloorTrapView>().GetComponent<Renderer>();
			Put(Player, L.FloorTrapX);
			Assert.False(trap.enabled);
			Put(Player, L.DoorX);
			Assert.True(trap.enabled);
			Assert.True(One<DoorView>().doorBody.GetComponent<Collider2D>().enabled);

			var beam = Named("LaserBeam");
			var guard = One<StationaryView>();
			Until(() => !beam.activeSelf, 2 * L.LaserSeconds, "the laser's off phase");
			Until(() => beam.activeSelf, L.LaserSeconds + 1, "its on phase");
			Put(guard, L.LaserX);
			Run(1);
			Assert.False(beam.activeSelf);
			Put(guard, L.GuardX);
			Assert.True(beam.activeSelf);
			Until(() => !beam.activeSelf, L.LaserSeconds, "the off phase that follows");
		}

		[Fact]
		public void Progress_UnlockedLevelStarsAndSettingsCarryToTheNextStart()
		{
			Play();
			Do("press Pause");
			Do("press MusicToggle");
			Do("press SFXToggle");
			Do("press CaptionsToggle");
			Do("press Resume");
			Get<GoalReachedSignal>().Dispatch();

			Boot();
			var player = Get<IPlayerModel>();
			Assert.Equal(1, Get<ILevelModel>().currentLevel);
			Assert.Equal("Level 2", One<GameUIView>().levelNumber.text);
			Assert.Equal(1, player.levelUnlocked);
			Assert.Equal(3, player.levelStars[0]);
			Assert.True(player.musicMuted && player.sfxMuted && !player.captionsOn);
			Assert.Equal(0, GameConstants.musicVolume);
			var pause = One<PauseView>();
			Assert.Equal("Music Off", pause.musicText.text);
			Assert.Equal("Sound FX Off", pause.sfxText.text);
			Assert.Equal("Captions Off", pause.captionsToggleText.text);

			Saved("levelUnlocked", 2);
			Play();
			Assert.Equal("Level 3", One<GameUIView>().levelNumber.text);
		}

		[Fact]
		public void Camera_FollowsWithParallaxPointerMarksTouchesFpsCountsAndHelpersRun()
		{
			Play();
			var camera = One<CameraView>();
			var background = camera.background.transform;
			float parallax = background.localPosition.x;
			Put(Player, L.FloorTrapX - 2);
			Assert.Equal(Player.transform.position.x - 1, camera.transform.position.x, 1);
			Assert.NotEqual(parallax, background.localPosition.x);

			var pointer = Named("Pointer").GetComponent<SpriteRenderer>();
			float x = Player.transform.position.x + 0.5f;
			Input.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(x, 3, 0)), true);
			Run(0.2f);
			Assert.True(pointer.enabled);
			Assert.Equal(x, pointer.transform.position.x, 1);
			Input.SetMouse(Input.mousePosition, false);
			Run(0.5f);
			Assert.False(pointer.enabled);

			Run(1);
			Assert.InRange(float.Parse(Named("FPS").GetComponent<UnityEngine.UI.Text>().text), 25, 35);
			var fan = Named("VentFan").transform;
			float angle = fan.localEulerAngles.z;
			Host.Step();
			Assert.Equal(angle + 2, fan.localEulerAngles.z, 1);
			var stone = Named("Stone").transform;
			Until(() => stone.position.y < -25, 4, "the stone to fall");
			Until(() => stone.position.y > 0, 1, "the stone to be put back");
			var ceiling = Named("Ceiling");
			Assert.Null(ceiling.GetComponent<EdgeCollider2D>());
			Assert.NotNull(ceiling.GetComponentInChildren<PolygonCollider2D>());
		}
	}
}
