// The rules and branches the level jobs rest on, related cases grouped in one test each.
using System.Linq;
using UnityEngine;
using Lorratro.Game.Behaviours.Gadgets;
using Lorratro.Game.Model;
using Lorratro.Game.Signals;
using Lorratro.Game.Views.Characters.AI;
using Lorratro.Game.Views.Characters.Players;
using Lorratro.Game.Views.Characters.Players.Gadgets;
using Lorratro.Game.Views.Global;
using Lorratro.Main.Model;
using Xunit;
using L = LevelScene;

namespace Lorratro.Tests
{
	public class RuleTests : GameTest
	{
		[Fact]
		public void StarsWarnTenSecondsBeforeEachThresholdAndGoOutPastIt()
		{
			Play();
			var ui = One<GameUIView>();
			var game = Get<IGame>();
			Animator star2 = ui.stars.stars[1], star3 = ui.stars.stars[2];
			// The Until limits cover the span since the last check plus a margin. If the test
			// starts in the wrong place, a limit expires first.
			Until(() => ui.timeText.text == "00:45", 60, "45 s");
			Assert.Null(star3.lastTrigger);
			Until(() => ui.timeText.text == "00:51", 10, "51 s");
			// The third star flashes by 51 s and goes out by 61 s, and game.stars drops from 3 to
			// 2. The second star follows the same pattern at 81 s and 91 s.
			Assert.Equal("flash", star3.lastTrigger);
			Assert.Equal(3, game.stars);
			Until(() => ui.timeText.text == "01:01", 11, "61 s");
			Assert.Equal("off", star3.lastTrigger);
			Assert.Equal(2, game.stars);
			Assert.Null(star2.lastTrigger);
			Until(() => ui.timeText.text == "01:21", 21, "81 s");
			Assert.Equal("flash", star2.lastTrigger);
			Until(() => ui.timeText.text == "01:31", 11, "91 s");
			Assert.Equal("off", star2.lastTrigger);
			Assert.Equal(1, game.stars);
			// After 20 more seconds the count is still 1, and the first star never gets a trigger,
			// so one star is the floor.
			Run(20);
			Assert.Equal(1, game.stars);
			Assert.Null(ui.stars.stars[0].lastTrigger);
		}

		[Fact]
		public void GoalKeepsTheBestStarsAndUnlocksTheNextLevelOnce()
		{
			Boot();
			var player = Get<IPlayerModel>();
			var game = Get<IGame>();
			var goal = Get<GoalReachedSignal>();

			// Goals with 1, then 3, then 2 stars leave 3 stored, because a worse run never lowers
			// the best.
			game.stars = 1;
			goal.Dispatch();
			Assert.Equal(1, player.levelUnlocked);
			Assert.Equal(1, player.levelStars[0]);

			game.stars = 3;
			goal.Dispatch();
			Assert.Equal(3, player.levelStars[0]);
			Assert.Equal(3, PlayerPrefs.GetInt("levelStars0", 0));

			game.stars = 2;
			goal.Dispatch();
			Assert.Equal(3, player.levelStars[0]);
			// levelUnlocked stays 1 after three goals, so replaying the level unlocks the next one
			// once. The PlayerPrefs reads show the values were written to storage, not only to the
			// model.
			Assert.Equal(1, player.levelUnlocked);
			Assert.Equal(1, PlayerPrefs.GetInt("levelUnlocked", 0));
		}

		[Fact]
		public void ThirdLostHackOnATerminalCatchesThePlayer()
		{
			Play();
			var game = Get<IGame>();
			var lose = One<GameUIView>().loseScreen.gameObject;
			Put(Player, L.DoorTerminalX);
			for (int attempt = 1; attempt <= 3; attempt++)
			{
				Tap(L.DoorTerminalX, 1);
				UntilRecital();
				// The looping alert is on only when the third attempt's recital starts, after two
				// lost hacks.
				Assert.Equal(attempt == 3, Named("Alert").GetComponent<Animator>().GetBool("alertLoop_bool"));
				Key(WrongKey(ShownCode()));
				Until(() => !Named("MinigameCanvas").activeSelf, 3, "the lost hack to end");
				Assert.Equal(attempt, game.minigameFails);
				// The first two losses return the player to GROUND. The third catches the player,
				// and the lose screen is up within 3 s.
				Assert.Equal(attempt == 3 ? PlayerState.CAUGHT : PlayerState.GROUND, State);
				Run(3);
				Assert.Equal(attempt == 3, lose.activeSelf);
			}
		}

		[Fact]
		public void TapTurnsDoubleTapRunsAndSoundsTheAlarmHoldWalksHighTapJumps()
		{
			Play();
			var overlay = One<AlertOverlayView>().gameObject;
			var body = Player.body;
			float x = Player.transform.position.x;
			// A tap left flips the body's scale to -1 without moving the player, and a tap right
			// flips it back.
			Tap(x - 2, 1);
			Assert.Equal(-1, body.transform.localScale.x);
			// The 0.6 s pauses keep gestures apart, so only the back-to-back pair of taps below
			// counts as a double tap.
			Run(0.6f);
			Tap(x + 2, 1);
			Assert.Equal(1, body.transform.localScale.x);
			Assert.Equal(x, Player.transform.position.x, 2);
			Assert.False(overlay.activeSelf);

			Run(0.6f);
			Tap(x + 2, 1);
			Tap(x + 2, 1);
			Assert.True(overlay.activeSelf);
			// currentSpeed is read by its name, so renaming that member breaks this check.
			Assert.Equal(Player.runSpeed, Field<float>(Player, "currentSpeed"));

			Run(0.6f);
			Hold(x + 5, 1, 0.5f);
			Assert.True(Player.transform.position.x > x + 1);

			Run(0.6f);
			float y = Player.transform.position.y;
			// A tap 4 units above the player is a high tap: it fires the jump trigger and lifts
			// the player more than 0.3 units.
			Tap(Player.transform.position.x + 0.5f, y + 4);
			Assert.Equal("jump", body.animator.lastTrigger);
			Assert.True(Player.transform.position.y > y + 0.3f);
		}

		[Fact]
		public void UnlimitedAmmunitionFiresEveryTimeAndEachBombThrowsAGrenade()
		{
			// Ammunition of -1 is set on the prefabs before the level plays, so the gadgets made
			// from them start with it.
			Boot(null, 0);
			Host.GetPrefab(Prefabs.DanceRay).GetComponent<GadgetBehaviour>().ammunition = -1;
			Host.GetPrefab(Prefabs.EmpBombBag).GetComponent<GadgetBehaviour>().ammunition = -1;
			Run(2);
			UntilPlay();
			// Particle systems already in the scene are the baseline, and each dance shot adds
			// exactly one.
			int effects = All<ParticleSystem>().Count();
			for (int shot = 1; shot <= 2; shot++)
			{
				Do("press DanceButton");
				Run(0.3f);
				Assert.Equal(effects + shot, All<ParticleSystem>().Count());
				Do("press EMPButton");
				Run(0.3f);
				// Each bomb leaves one more active grenade, so after shot n exactly n are active.
				Assert.Equal(shot, All<GrenadeView>().Count(grenade => grenade.gameObject.activeSelf));
			}
		}

		[Fact]
		public void SentryCatchesOnlyAfterOneSecondOfUnbrokenSight()
		{
			Play();
			var sentry = One<SentryView>();
			var lights = sentry.eyes;
			Until(() => System.Math.Abs(sentry.transform.position.x - (L.SentryLeftX + L.SentryRightX) / 2) < 1, 6, "the sentry mid-route");
			// The body's scale.x is +1 or -1, so adding 2.5 * facing puts the player 2.5 units in
			// front of the sentry.
			float facing = sentry.body.transform.localScale.x;
			Put(Player, sentry.transform.position.x + 2.5f * facing);
			Run(0.5f);
			// Half a second in sight switches the light to the detect material. Stepping behind
			// the sentry resets detectionCount to 0, and the player is not caught.
			Assert.Equal(lights.detectMaterial, lights.light.lightMaterial);
			Put(Player, sentry.transform.position.x - 2 * facing);
			Assert.Equal(0, Field<float>(sentry, "detectionCount"));
			Assert.NotEqual(PlayerState.CAUGHT, State);

			// After the reset, 0.5 s in sight is not enough, and 1 s of unbroken sight catches the
			// player.
			Put(Player, sentry.transform.position.x + 2.5f * sentry.body.transform.localScale.x);
			Run(0.5f);
			Assert.NotEqual(PlayerState.CAUGHT, State);
			Run(0.5f);
			Assert.Equal(PlayerState.CAUGHT, State);
		}

		[Fact]
		public void WinScreenOfTheLastLevelOffersNoNextLevel()
		{
			Saved("levelUnlocked", 23);
			Boot(null, 1);
			// levelUnlocked 23 boots the level shown as 24, while currentLevel keeps the
			// zero-based 23.
			Assert.Equal("Level 24", One<GameUIView>().levelNumber.text);
			Get<LevelCompletedSignal>().Dispatch();
			var win = One<GameUIView>().winScreen;
			Assert.True(win.gameObject.activeSelf);
			Assert.Equal("24", win.levelText.text);
			Assert.Contains("cannot be pressed", Do("press NextLevel"));
			// The refused NextLevel button is drawn at half alpha.
			Assert.Equal(0.5f, win.nextLevelImage.color.a);
			Assert.Equal(23, Get<ILevelModel>().currentLevel);
		}
	}
}
