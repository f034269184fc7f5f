/*
 * Commands that load the config and difficulty assets from Resources and derive model values from
 * them. Code length and countdown length come from the current level. The display and keypad are
 * prepared from those settings, and per-game model state is reset. The scene-load count is
 * tracked, and timer updates are forwarded into the minigame model. Several commands read
 * ConfigAsset or difficulty values, so the loading commands need to have run before them.
 */
using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Signals;
using Lorratro.Codebreaker.Views;
using strange.extensions.command.impl;
using UnityEngine;

namespace Lorratro.Codebreaker.Controllers
{	
	public class SaveTerminalModelCommand : Command
	{
		public override void Execute()
		{
		}
	}

	public class LoadCharacterViewsCommand : Command
	{
		[Inject(GameElements.DISPLAY)] public DisplayView displayView { get; set; }
		[Inject(GameElements.KEYPAD)] public KeypadView keypadView { get; set; }
		[Inject(GameElements.HINT_BUTTON)] public HintView hintView { get; set; }
		[Inject] public IConfigModel configModel { get; set; }
		[Inject] public IDifficultyModel difficultyModel { get; set; }
		[Inject] public ITerminalModel terminalModel { get; set; }

		public override void Execute ()
		{
			// The hint view is offset in hard mode, before the character sprites are loaded.
			if (difficultyModel.IsHardMode)
			{
				hintView.SetHardModeOffset();
			}

			LoadDisplayCharacters();

			LoadKeypadCharacters();
		}

		/// <summary>
		/// Sprites are listed row by row. In hard mode, each row's extra sprite follows that row's
		/// easy sprites. For example, three easy sprites per row give 9 sprites, or 12 in hard
		/// mode, in the order row1 easy, row1 hard, row2 easy, and so on. That order is what the
		/// display receives.
		/// </summary>
		void LoadDisplayCharacters ()
		{
			var characterSprites = new System.Collections.Generic.List<Sprite>();
			foreach (Sprite characterSprite in configModel.ConfigAsset.row1CharactersEasy)
			{
				characterSprites.Add(characterSprite);
			}

			if (difficultyModel.IsHardMode)
			{
				characterSprites.Add(configModel.ConfigAsset.row1CharacterHard);
			}

			foreach (Sprite characterSprite in configModel.ConfigAsset.row2CharactersEasy)
			{
				characterSprites.Add(characterSprite);
			}

			if (difficultyModel.IsHardMode)
			{
				characterSprites.Add(configModel.ConfigAsset.row2CharacterHard);
			}

			foreach (Sprite characterSprite in configModel.ConfigAsset.row3CharactersEasy)
			{
				characterSprites.Add(characterSprite);
			}

			if (difficultyModel.IsHardMode)
			{
				characterSprites.Add(configModel.ConfigAsset.row3CharacterHard);
			}

			displayView.LoadCharacterSprites(characterSprites);
		}

		void LoadKeypadCharacters ()
		{
			// Both keypad calls take the same hard-mode flag, so the buttons found and the layout
			// applied match.
			keypadView.GetKeypadButtons(difficultyModel.IsHardMode);
			keypadView.SetButtonsLayout(difficultyModel.IsHardMode);
		}
	}

	public class LoadConfigModelCommand : Command
	{
		[Inject] public IConfigModel configModel { get; set; }

		public override void Execute ()
		{
			// ConfigAsset is set here and is read by LoadCharacterViewsCommand and
			// LoadTerminalModelCommand.
			configModel.ConfigAsset = Resources.Load<CodebreakerConfigSettings> ("AssetBundles/Codebreaker/CodebreakerConfig");
		}
	}

	public class LoadDifficultyModelCommand : Command
	{
		[Inject] public IDifficultyModel difficultyModel { get; set; }
		[Inject] public IConfigModel configModel { get; set; }
		[Inject] public Lorratro.Main.Model.ILevelModel levelModel { get; set; }

		public override void Execute ()
		{
			CodebreakerDifficultySettings difficultyAsset = Resources.Load<CodebreakerDifficultySettings> ("AssetBundles/Codebreaker/CodebreakerDifficulty");

			// Hard mode is cleared on every load; the sprite lists, keypad layout and input count
			// all follow this flag.
			difficultyModel.IsHardMode = false;
			difficultyModel.DemoCharacterDisplaySeconds = difficultyAsset.demoCharacterDisplaySeconds;
			difficultyModel.NewGameStartDelaySeconds = difficultyAsset.gameStartDelaySeconds;
			difficultyModel.HintPenaltySeconds = difficultyAsset.hintPenaltySeconds;

			SetCodeLength(difficultyAsset);
			SetCountdownTimer(difficultyAsset);

		}

		/// <summary>
		/// Level 8 and below use 4 characters, levels 9 to 14 use 5, and level 15 and up use 6. The
		/// second check overrides the first, so level 20 gives 6.
		/// </summary>
		void SetCodeLength (CodebreakerDifficultySettings difficultyAsset)
		{
			difficultyModel.CodeLength = 4;
			if (levelModel.currentLevel > 8)
			{
				difficultyModel.CodeLength = 5;
			}
			if (levelModel.currentLevel > 14)
			{
				difficultyModel.CodeLength = 6;
			}
		}

		/// <summary>
		/// The countdown uses the same level bands as the code length: 10 seconds up to level 8, 16
		/// up to level 14, and 20 above that.
		/// </summary>
		void SetCountdownTimer (CodebreakerDifficultySettings difficultyAsset)
		{
			difficultyModel.StartingCountdownSeconds = 10;
			if (levelModel.currentLevel > 8)
			{
				difficultyModel.StartingCountdownSeconds = 16;
			}
			if (levelModel.currentLevel > 14)
			{
				difficultyModel.StartingCountdownSeconds = 20;
			}
		}

	}

	public class LoadGameCommand : Command
	{
		[Inject] public GameLoadedSignal gameLoadedSignal {get; set; }
		[Inject] public Lorratro.Game.Model.IGame gameModel {get; set; }
		[Inject] public Lorratro.Game.Signals.LevelsReadySignal levelReadySignal {get; set; }

		public override void Execute ()
		{
			gameLoadedSignal.Dispatch();
			// scenesLoaded is shared on the game model and counts up on each load.
			gameModel.scenesLoaded++;
			// The check is for exactly 3, so levels-ready is sent once, on the third load, and not
			// on later loads.
			if(gameModel.scenesLoaded == 3)
			{
				levelReadySignal.Dispatch();
			}
		}
	}

	public class LoadMinigameModelCommand : Command
	{
		[Inject] public IMinigameModel minigameModel { get; set; }

		public override void Execute ()
		{
		}
	}

	public class LoadTerminalModelCommand : Command
	{
		[Inject] public ITerminalModel terminalModel { get; set; }
		[Inject] public IConfigModel configModel { get; set; }
		[Inject] public IDifficultyModel difficultyModel { get; set; }

		public override void Execute ()
		{
			// The input count matches the sprite list built in LoadCharacterViewsCommand: the easy
			// sprites of all three rows plus, in hard mode, one hard sprite per row. For example,
			// 3+3+3 gives 9, or 12 in hard mode.
			terminalModel.NumInputs = configModel.ConfigAsset.row1CharactersEasy.Count + configModel.ConfigAsset.row2CharactersEasy.Count + configModel.ConfigAsset.row3CharactersEasy.Count ;
			if (difficultyModel.IsHardMode)
			{
				terminalModel.NumInputs += 3;
			}
		}
	}

	public class SetupNewGameCommand : Command
	{
		[Inject] public IMinigameModel minigameModel { get; set; }
		[Inject] public IDifficultyModel difficultyModel { get; set; }
		[Inject] public ITerminalModel terminalModel { get; set; }
		[Inject] public ResetTimerSignal resetTimerSignal { get; set; }
		
		public override void Execute ()
		{
			// This resets the per-game state. SecondsRemaining comes from
			// StartingCountdownSeconds, so the difficulty model must already be loaded.
			minigameModel.State = GameStates.SETUP;
			minigameModel.SecondsRemaining = difficultyModel.StartingCountdownSeconds;
			terminalModel.CurrentSequenceIndex = 0;
			terminalModel.IsHacked = false;
			resetTimerSignal.Dispatch();
		}
	}

	public class SetupTerminalModelFromIdCommand : Command
	{
		/// <summary>
		/// The strike count arrives as the int payload injected from the dispatching signal.
		/// </summary>
		[Inject]
		public int NumStrikes {get; set; }
		[Inject] public ITerminalModel terminalModel { get; set; }
		[Inject] public IConfigModel configModel { get; set; }

		public override void Execute ()
		{
			terminalModel.NumStrikes = NumStrikes;

		}
	}

	public class SetupViewsCommand : Command
	{
		[Inject(GameElements.DISPLAY)] public DisplayView displayView { get; set; }
		[Inject] public ITerminalModel codeModel { get; set; }

		public override void Execute ()
		{
			// The display receives the code's character indexes from the terminal model.
			displayView.SetDisplayCharacters(codeModel.SequenceCharacterIndexes);
		}
	}
	public class StartCountdownCommand : Command
	{
		public override void Execute()
		{
			
		}
	}

	public class TimerExpiredCommand : Command
	{
		[Inject] public IMinigameModel minigameModel { get; set; }
		[Inject] public HackFailedSignal roundFailedSignal { get; set; }

		public override void Execute ()
		{
			// Expiry fails the hack only during RECITAL; a timer running out in any other state is
			// ignored.
			if(minigameModel.State == GameStates.RECITAL) 
			{
				roundFailedSignal.Dispatch();
			}
		}
	}

	public class UpdateTimerCommand : Command
	{
		[Inject] public float timerSeconds { get; set; }
		[Inject] public IMinigameModel minigameModel { get; set; }
		[Inject] public TimerUpdatedSignal timerUpdatedSignal { get; set; }

		public override void Execute ()
		{
			// The model is updated before the signal goes out, because listeners such as
			// HintMediator read SecondsRemaining when it fires.
			minigameModel.SecondsRemaining = timerSeconds;
			timerUpdatedSignal.Dispatch ();
		}
	}
}
