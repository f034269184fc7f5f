// The code-breaking minigame: its two jobs (PLAN section 8: 7 and 17) and the rules of its rounds,
// mostly on the Minigame scene opened alone.
using System.Linq;
using UnityEngine;
using Lorratro.Codebreaker;
using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Signals;
using Lorratro.Codebreaker.Views;
using Xunit;

namespace Lorratro.Tests
{
	/// <summary>
	/// Round and Terminal call Minigame&lt;T&gt;() on every access and are never cached, so each
	/// test reads the models of the scene it booted itself.
	/// </summary>
	public class MinigameTests : GameTest
	{
		static IMinigameModel Round
		{
			get { return Minigame<IMinigameModel>(); }
		}

		static ITerminalModel Terminal
		{
			get { return Minigame<ITerminalModel>(); }
		}

		/// <summary>
		/// The tests check which trigger a view's Animator was last given rather than the animation
		/// it plays, so renaming a trigger in the Animator breaks these asserts.
		/// </summary>
		static string Trigger(string name)
		{
			return Named(name).GetComponent<Animator>().lastTrigger;
		}

		[Fact]
		public void Minigame_IntroThenDemoShowsTheCodeThenKeysAreCheckedAndAWrongOneStrikes()
		{
			Boot("Minigame", 1.2f);
			Assert.Equal("introStart_trigger", Trigger("Intro"));
			// While the round is in INTRO the code is shown, and a key pressed then is refused
			// with a message containing "cannot be pressed".
			Until(() => Round.State == GameStates.INTRO, 2, "the demo");
			var code = ShownCode();
			Assert.Equal(4, code.Count);
			Assert.All(One<DisplayView>().GetComponentsInChildren<UnityEngine.UI.Image>().Where(i => i.name == "Character"), i => Assert.True(i.enabled));
			Assert.Contains("cannot be pressed", Key(code[0]));

			UntilRecital();
			Key(code[0]);
			// A correct first key moves CurrentSequenceIndex from 0 to 1.
			Assert.Equal(1, Terminal.CurrentSequenceIndex);
			// This picks a key that can never equal the second digit: if code[1] is 1 it presses
			// 2, otherwise 1.
			Key(code[1] == 1 ? 2 : 1);
			Assert.Equal(GameStates.FAIL, Round.State);
			Assert.Equal(1, Terminal.NumStrikes);
			Assert.Equal("strikeGet_trigger", One<IndicatorsView>()._strikeIndicatorAnims[0].lastTrigger);
			Assert.Equal("alertFlash_trigger", Trigger("Alert"));
			// Once the round is in FAIL, further keys are refused, even correct ones.
			Assert.Contains("cannot be pressed", Key(code[2]));
		}

		[Fact]
		public void Standalone_TheSceneAloneStartsARoundAndTheRightCodeWinsThroughTheOutro()
		{
			Boot("Minigame", 0.5f);
			var canvas = Named("MinigameCanvas");
			// At 0.5 s the canvas is still hidden and by 1.2 s it is shown, so the round opens
			// somewhere in that window.
			Assert.False(canvas.activeSelf);
			Run(0.7f);
			Assert.True(canvas.activeSelf);
			Assert.True(Named("MinigameCamera").GetComponent<Camera>().enabled);
			Assert.Equal("00:10", Named("Timer").GetComponent<UnityEngine.UI.Text>().text);
			UntilRecital();
			Key(ShownCode().ToArray());
			Assert.Equal(GameStates.SUCCESS, Round.State);
			Assert.True(Terminal.IsHacked);
			Assert.Equal("outroStartTrigger", Trigger("Outro"));
			Assert.True(canvas.activeSelf);
			// The canvas stays up through the outro and is gone 1.2 s after the win, along with
			// the minigame camera.
			Run(1.2f);
			Assert.False(canvas.activeSelf);
			Assert.False(Named("MinigameCamera").GetComponent<Camera>().enabled);
		}

		[Fact]
		public void CodeLengthAndCountdownGrowWithTheLevel()
		{
			// Each tuple is (levelUnlocked, code length, countdown): 8 gives 4 and 10 s, 9 and 14
			// give 5 and 16 s, and 15 gives 6 and 20 s, which checks both sides of each step.
			foreach (var (level, length, seconds) in new[] { (8, 4, 10f), (9, 5, 16f), (14, 5, 16f), (15, 6, 20f) })
			{
				Saved("levelUnlocked", level);
				Boot(null, 0.5f);
				var difficulty = Minigame<IDifficultyModel>();
				Assert.Equal(length, difficulty.CodeLength);
				Assert.Equal(seconds, difficulty.StartingCountdownSeconds);
			}
		}

		[Fact]
		public void HintCostsItsPenaltyReplaysTheDemoAndIsRefusedWhenTimeIsShort()
		{
			Boot("Minigame", 1.2f);
			Until(() => Round.State == GameStates.INTRO, 2, "the demo");
			Assert.Contains("cannot be pressed", Do("press Hint"));
			UntilRecital();
			Run(1.5f);
			float left = Round.SecondsRemaining;
			// This is the 10 s countdown less the 1.5 s run, with slack for the time the recital
			// took to start.
			Assert.InRange(left, 8, 9.5f);
			Do("press Hint");
			Assert.Equal(GameStates.DEMO, Round.State);
			// A hint takes exactly 5 s off, compared to two decimal places.
			Assert.Equal(left - 5, Round.SecondsRemaining, 2);
			Assert.Contains("cannot be pressed", Key(ShownCode()[0]));

			UntilRecital();
			Assert.Equal("timePenalty_trigger", Trigger("Timer"));
			// With about 3 to 4.5 s left, a second hint is refused.
			Assert.Contains("cannot be pressed", Do("press Hint"));
			Run(0.1f);
			// The cast truncates, so if left is 8.7 the timer shows "00:03". The single "0" prefix
			// holds because left - 5 stays under 10.
			Assert.Equal("00:0" + (int)(left - 5), Named("Timer").GetComponent<UnityEngine.UI.Text>().text);
		}

		[Fact]
		public void TimerExpiryFailsTheRoundOnlyDuringTheRecital()
		{
			Boot("Minigame", 1.2f);
			var expired = Minigame<TimerExpiredSignal>();
			Until(() => Round.State == GameStates.INTRO, 2, "the demo");
			// Expiry outside the recital leaves the state and the strikes alone.
			expired.Dispatch();
			Assert.Equal(GameStates.INTRO, Round.State);
			Assert.Equal(0, Terminal.NumStrikes);

			UntilRecital();
			// At 9.5 s into a 10 s recital the round is still running, and one more second fails
			// it.
			Run(9.5f);
			Assert.Equal(GameStates.RECITAL, Round.State);
			Run(1);
			Assert.Equal(GameStates.FAIL, Round.State);
			Assert.Equal(1, Terminal.NumStrikes);
			Assert.Equal("00:00", Named("Timer").GetComponent<UnityEngine.UI.Text>().text);

			// A second expiry after the round has failed adds no strike.
			expired.Dispatch();
			Assert.Equal(1, Terminal.NumStrikes);
		}
	}
}
