// The example's scenes Main, MainMenu, MainGame and Minigame, built in code as the scene files
// would hold them, with blank placeholder art. Buttons are wired to the views' public handlers.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Lorratro.Main;
using Lorratro.Game;
using Lorratro.Game.Behaviours;
using Lorratro.Game.Behaviours.Gadgets;
using Lorratro.Game.Views.Global;
using Lorratro.Menu.Views;
using Lorratro.Codebreaker;
using Lorratro.Codebreaker.Views;

/// <summary>
/// Builds the example's four non-level scenes in code and registers each builder with Host under
/// its build index from UnityConstants.Scenes. Each builder constructs its scene from the small
/// helpers at the bottom: Make creates objects that inherit their parent's layer, Art and Sound
/// make named placeholder sprites and clips, and Label, Picture, TextButton and ImageButton add UI
/// components, with Wire attaching click listeners. BuildMainGame wires every HUD, pause, win, lose
/// and tutorial button straight to public methods of the views it creates, so those views must
/// exist before their buttons are made.
/// </summary>
public static class MainScenes
{
	public static void Register()
	{
		// Main only gets a MainRoot object, and MainMenu's builder adds nothing, so loading that
		// scene creates no objects.
		Host.RegisterScene(UnityConstants.Scenes.Main, "Main", () => Make("Main").AddComponent<MainRoot>());
		Host.RegisterScene(UnityConstants.Scenes.MainMenu, "MainMenu", () => { });
		Host.RegisterScene(UnityConstants.Scenes.MainGame, "MainGame", BuildMainGame);
		Host.RegisterScene(UnityConstants.Scenes.Minigame, "Minigame", BuildMinigame);
	}

	// MainGame: the HUD and menus over every level, the camera that follows the player, the
	// pointer marker and the container the cutscenes are put in.
	static void BuildMainGame()
	{
		var root = Make("GameRoot");
		root.AddComponent<GameRoot>();

		var cameraObject = Make("Main Camera", root);
		cameraObject.tag = "MainCamera";
		// The camera sits at z = -10 so that objects at z = 0 are in front of it; CameraView then
		// keeps it at the player's position plus cameraOffset, whose z of 10 is measured from that
		// position.
		cameraObject.transform.position = new Vector3(0, 0, -10);
		cameraObject.AddComponent<Camera>().orthographicSize = 5;
		var cameraView = cameraObject.AddComponent<CameraView>();
		cameraView.cameraOffset = new Vector3(-1, -1, 10);
		cameraView.smoothDampTime = 0;

		var background = Make("Background", cameraObject);
		// The background is a child of the camera, so it moves with it; a local z of 20 puts it
		// behind the level, and a scale of 20 x 14 covers the camera's view of about 13.4 x 10.
		background.transform.localPosition = new Vector3(0, 0, 20);
		background.transform.localScale = new Vector3(20, 14, 1);
		var backgroundSprite = background.AddComponent<SpriteRenderer>();
		backgroundSprite.sprite = Art("Background");
		var parallax = background.AddComponent<BackgroundParallaxBehaviour>();
		parallax.parallaxStrength = new Vector3(-0.2f, -0.1f, 0);
		cameraView.background = parallax;

		var pointer = Make("Pointer", root);
		var pointerSprite = pointer.AddComponent<SpriteRenderer>();
		pointerSprite.sprite = Art("PointerMarker");
		// The marker starts hidden, and PointerFollowBehaviour is given only the Interactable
		// layer.
		pointerSprite.enabled = false;
		pointer.AddComponent<PointerFollowBehaviour>().layerMask = UnityConstants.Layers.InteractableMask;

		var ui = Make("GameUI", root);
		// The layer has to be set before any child is made, because Make copies the parent's layer
		// only when it creates an object. Everything under GameUI is therefore on the UI layer,
		// and changing this line's order would leave the HUD and the menus on the default layer.
		ui.layer = UnityConstants.Layers.UI;
		var gameUI = ui.AddComponent<GameUIView>();
		// The first AudioSource has no clip and loops, which makes it the music source; the second
		// holds the button-click sound.
		Sound(ui, null).loop = true;	// music: the clip comes from the level data
		Sound(ui, "ButtonClick");
		gameUI.background = backgroundSprite;

		// HUD
		var hud = Make("HUD", ui);
		cameraView.hud = hud;
		gameUI.levelNumber = Label(hud, "Level", "Level");
		gameUI.timeText = Label(hud, "Time", "00:00");
		var stars = Make("Stars", hud).AddComponent<StarsBehaviour>();
		stars.on = Art("StarOn");
		stars.off = Art("StarOff");
		stars.warning = Art("StarWarning");
		stars.stars = new List<Animator>();
		for (int i = 1; i <= 3; i++)
			stars.stars.Add(Picture(stars.gameObject, "Star" + i, stars.on).gameObject.AddComponent<Animator>());
		gameUI.stars = stars;
		// Only the grapple button is built without an amount label, which matches its ammunition
		// of -1 in the prefab.
		gameUI.grappleButton = GadgetButton(hud, gameUI, "GrappleButton", "Grapple", false, Gadget<GrappleBehaviour>(Prefabs.Grapple));
		gameUI.danceButton = GadgetButton(hud, gameUI, "DanceButton", "Dance", true, Gadget<DanceRayBehaviour>(Prefabs.DanceRay));
		gameUI.concussionButton = GadgetButton(hud, gameUI, "ConcussionButton", "Concussion", true, Gadget<ConcussionBombBagBehaviour>(Prefabs.ConcussionBombBag));
		gameUI.empButton = GadgetButton(hud, gameUI, "EMPButton", "Emp", true, Gadget<EmpBombBagBehaviour>(Prefabs.EmpBombBag));
		gameUI.flashButton = GadgetButton(hud, gameUI, "FlashButton", "Flash", true, Gadget<FlashBehaviour>(Prefabs.Flash));
		ImageButton(hud, "Pause", Art("PauseIcon"), gameUI.Pause);
		Label(hud, "FPS", "0").gameObject.AddComponent<fpscounter>();

		// Pause menu; every toggle starts on, as PauseView.init expects.
		var pauseObject = Make("PauseMenu", ui);
		var pause = pauseObject.AddComponent<PauseView>();
		pause.toggleOnSprite = Art("ToggleOn");
		pause.toggleOffSprite = Art("ToggleOff");
		pause.levelNumber = Label(pauseObject, "PauseLevel", "Level");
		// This Resume button gets two listeners, added in this order: the pause view's
		// UnpauseGame, then GameUIView.UnPause.
		TextButton(pauseObject, "Resume", "Resume", pause.UnpauseGame, gameUI.UnPause);
		// Each toggle starts with the "on" sprite and an "On" caption, and its caption is a child
		// of the toggle's own image.
		pause.musicToggleImage = ImageButton(pauseObject, "MusicToggle", pause.toggleOnSprite, pause.MuteMusic).GetComponent<Image>();
		pause.musicText = Label(pause.musicToggleImage.gameObject, "MusicText", "Music On");
		pause.sfxToggleImage = ImageButton(pauseObject, "SFXToggle", pause.toggleOnSprite, pause.MuteSFX).GetComponent<Image>();
		pause.sfxText = Label(pause.sfxToggleImage.gameObject, "SFXText", "Sound FX On");
		pause.captionsToggleImage = ImageButton(pauseObject, "CaptionsToggle", pause.toggleOnSprite, pause.ToggleCaptions).GetComponent<Image>();
		pause.captionsToggleText = Label(pause.captionsToggleImage.gameObject, "CaptionsText", "Captions On");
		TextButton(pauseObject, "Replay", "Replay", pause.Replay);
		TextButton(pauseObject, "Menu", "Menu", pause.Menu);
		TextButton(pauseObject, "Tutorial", "Tutorial", pause.Tutorial);
		gameUI.pauseView = pause;

		// Win screen
		var winObject = Make("WinScreen", ui);
		var win = winObject.AddComponent<WinScreenView>();
		Label(winObject, "WinTitle", "Level Complete");
		win.levelText = Label(winObject, "WinLevel", "0");
		win.timeText = Label(winObject, "WinTime", "00:00");
		win.starUnlockedSprite = Art("StarUnlocked");
		var starLocked = Art("StarLocked");
		win.stars = new List<Image>();
		for (int i = 1; i <= 3; i++)
			win.stars.Add(Picture(winObject, "WinStar" + i, starLocked));
		win.nextLevelButton = ImageButton(winObject, "NextLevel", Art("NextLevelButton"), win.NextLevel);
		win.nextLevelImage = win.nextLevelButton.GetComponent<Image>();
		win.nextLevelText = Label(win.nextLevelButton.gameObject, "NextLevelText", "Next Level");
		TextButton(winObject, "Replay", "Replay", win.Replay);
		TextButton(winObject, "Menu", "Menu", win.Menu);
		gameUI.winScreen = win;

		// Lose screen
		var loseObject = Make("LoseScreen", ui);
		var lose = loseObject.AddComponent<LoseScreenView>();
		Label(loseObject, "LoseTitle", "Caught!");
		lose.levelText = Label(loseObject, "LoseLevel", "0");
		TextButton(loseObject, "Replay", "Replay", lose.Replay);
		TextButton(loseObject, "Menu", "Menu", lose.Menu);
		TextButton(loseObject, "Tutorial", "Tutorial", lose.Tutorial);
		gameUI.loseScreen = lose;

		// Tutorial: six pages; the page dots (TutorialPage buttons) sit in the group that single
		// pages hide.
		var tutorialObject = Make("TutorialScreen", ui);
		var tutorial = tutorialObject.AddComponent<TutorialView>();
		tutorial.pages = new List<GameObject>();
		for (int i = 1; i <= 6; i++)
		{
			var page = Label(tutorialObject, "Page" + i, "Tutorial page " + i).gameObject;
			// Pages start inactive, so the view's own code decides which page is shown first.
			page.SetActive(false);
			tutorial.pages.Add(page);
		}
		tutorial.nextButton = TextButton(tutorialObject, "TutorialNext", "Next", tutorial.NextPage).gameObject;
		tutorial.previousButton = TextButton(tutorialObject, "TutorialPrevious", "Previous", tutorial.PreviousPage).gameObject;
		tutorial.buttons = Make("TutorialButtons", tutorialObject);
		tutorial.pageIndicators = new List<Image>();
		var dot = Art("PageDot");
		for (int i = 0; i < 6; i++)
		{
			// The loop variable is copied so that each lambda captures its own index. For example,
			// the first dot calls GotoPage(0); without the copy, every dot would capture the
			// shared i and, once the loop had ended, call GotoPage(6).
			int page = i;
			tutorial.pageIndicators.Add(ImageButton(tutorial.buttons, "TutorialPage", dot, () => tutorial.GotoPage(page)).GetComponent<Image>());
		}
		TextButton(tutorialObject, "TutorialClose", "Close", tutorial.CloseTutorial);

		// Alert overlay, hidden until an alarm
		var alertObject = Make("AlertOverlay", ui);
		var alert = alertObject.AddComponent<AlertOverlayView>();
		alert.overlays = new List<Image> { Picture(alertObject, "AlertTop", Art("AlertOverlay")), Picture(alertObject, "AlertBottom", Art("AlertOverlay")) };
		// The overlay is deactivated only after its two images are added, so they are created
		// under an object that is already hidden.
		alertObject.SetActive(false);

		Make("CutsceneContainer", ui);
	}

	// Minigame: the code-breaking terminal, over the level or alone.
	static void BuildMinigame()
	{
		var root = Make("CodebreakerRoot");
		root.AddComponent<CodebreakerRoot>();

		// Off until a minigame starts; placed away from any level so it shows only its canvas.
		var cameraObject = Make("MinigameCamera", root);
		cameraObject.tag = "MainCamera";
		// Placing the camera at (1000, 1000) keeps level objects near the origin out of its view,
		// and it stays disabled until CodebreakerCameraView is used.
		cameraObject.transform.position = new Vector3(1000, 1000, -10);
		var camera = cameraObject.AddComponent<Camera>();
		camera.orthographicSize = 5;
		camera.enabled = false;
		var canvas = Make("MinigameCanvas", root);
		canvas.layer = UnityConstants.Layers.UI;
		cameraObject.AddComponent<CodebreakerCameraView>().canvas = canvas;

		// Display: six Character slots (shown as the code needs them) and their placement marks.
		var display = Make("Display", canvas);
		Sound(display, "CodeAppear");
		display.AddComponent<DisplayView>();
		for (int i = 0; i < 6; i++)
			Picture(display, "Character", null).gameObject.SetActive(false);
		var placementPanel = Make("PlacementPanel", display);
		var placement = Art("Placement");
		for (int i = 0; i < 6; i++)
			Picture(placementPanel, "Placement", placement).gameObject.SetActive(false);

		// Keypad: three rows of three easy symbols and one hard symbol (off in easy mode); the
		// n-th KeypadButton is key n-1, which the view finds in this order. The keys, like the
		// hint, start not interactable: the game turns them on only after a demo.
		var keypad = Make("Keypad", canvas);
		Sound(keypad, "CorrectInput");
		Sound(keypad, "IncorrectInput");
		keypad.AddComponent<KeypadView>();
		for (int row = 1; row <= 3; row++)
		{
			var rowObject = Make("Row" + row, keypad);
			var grid = rowObject.AddComponent<GridLayoutGroup>();
			grid.cellSize = new Vector2(100, 100);
			grid.spacing = new Vector2(20, 20);
			for (int key = 1; key <= 3; key++)
				ImageButton(rowObject, "KeypadButton", Art("Symbol" + ((row - 1) * 3 + key))).interactable = false;
			// Each row's hard key uses the row number (SymbolHard1 to SymbolHard3), and it is both
			// non-interactable and inactive.
			var hard = ImageButton(rowObject, "KeypadButtonHard", Art("SymbolHard" + row));
			hard.interactable = false;
			hard.gameObject.SetActive(false);
		}

		var hintButton = ImageButton(canvas, "Hint", Art("HintIcon"));
		hintButton.interactable = false;
		var hint = hintButton.gameObject.AddComponent<HintView>();
		hint.HardModeOffsetX = 60;
		// The hint's click reaches HintView only through this listener, because ImageButton was
		// called here with no actions.
		hintButton.onClick.AddListener(hint.OnTapped);

		var timer = Label(canvas, "Timer", "00:00").gameObject;
		timer.AddComponent<Animator>();
		// The timer gets two audio sources: a looping countdown sound first, then the expiry
		// sound.
		Sound(timer, "CountdownLoop").loop = true;
		Sound(timer, "TimerExpired");
		timer.AddComponent<TimerView>();

		var indicators = Make("Indicators", canvas);
		var indicatorsView = indicators.AddComponent<IndicatorsView>();
		indicatorsView.NoStrikeSprite = Art("NoStrike");
		indicatorsView.StrikeSprite = Art("Strike");
		for (int i = 0; i < 3; i++)
			Picture(indicators, "StrikeIndicator", indicatorsView.NoStrikeSprite).gameObject.AddComponent<Animator>();

		// The intro and outro animations end with the events their views wait for.
		var intro = Make("Intro", canvas);
		// The clip fires the event "IntroAnimatonFinished" (spelled as IntroView expects) one
		// second in; the outro clip below does the same with "OnOutroFinished".
		intro.AddComponent<Animator>().AddClip("introStart_trigger", (1f, "IntroAnimatonFinished"));
		intro.AddComponent<IntroView>();
		var alert = Make("Alert", canvas);
		alert.AddComponent<Animator>();
		alert.AddComponent<AlertView>();
		var outro = Make("Outro", canvas);
		outro.AddComponent<Animator>().AddClip("outroStartTrigger", (1f, "OnOutroFinished"));
		outro.AddComponent<OutroView>();
	}

	// A HUD gadget button: its Image shows the on/off sprite, its label (if any) the ammunition,
	// and a click equips the gadget (the prefab's behaviour; the player matches it by type).
	static GadgetButtonView GadgetButton(GameObject parent, GameUIView gameUI, string name, string sprite, bool withAmount, GadgetBehaviour gadget)
	{
		var on = Art(sprite + "On");
		// The lambda captures this particular gadget, so each button equips its own prefab's
		// behaviour.
		var button = ImageButton(parent, name, on, () => gameUI.EquipGadget(gadget));
		var view = button.gameObject.AddComponent<GadgetButtonView>();
		view.onState = on;
		view.offState = Art(sprite + "Off");
		if (withAmount)
			view.amount = Label(button.gameObject, "Amount", Prefabs.Rounds.ToString());
		return view;
	}

	static T Gadget<T>(string prefab) where T : GadgetBehaviour
	{
		var asset = Host.GetPrefab(prefab);
		// If Host.GetPrefab returns null, the button is still built and holds a null gadget,
		// instead of failing on GetComponent.
		return asset == null ? null : asset.GetComponent<T>();
	}

	// Objects take their parent's layer, so everything under a UI root is on the UI layer.
	static GameObject Make(string name, GameObject parent = null)
	{
		// Unlike Prefabs.Make, this version leaves the local position at zero and never overrides
		// the layer it copies from the parent.
		var go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		return go;
	}

	static Sprite Art(string name)
	{
		// The sprite holds only a name; it has no texture behind it.
		return new Sprite { name = name };
	}

	static AudioSource Sound(GameObject go, string clip)
	{
		var source = go.AddComponent<AudioSource>();
		// A null clip leaves the source empty, which is how the music source is made.
		if (clip != null)
			source.clip = new AudioClip { name = clip };
		return source;
	}

	static Text Label(GameObject parent, string name, string text)
	{
		var label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Image Picture(GameObject parent, string name, Sprite sprite)
	{
		var image = Make(name, parent).AddComponent<Image>();
		image.sprite = sprite;
		return image;
	}

	/// <summary>
	/// Because onClick is params, it may be empty, which gives a button with no listeners.
	/// </summary>
	static Button TextButton(GameObject parent, string name, string text, params UnityAction[] onClick)
	{
		return Wire(Label(parent, name, text).gameObject.AddComponent<Button>(), onClick);
	}

	static Button ImageButton(GameObject parent, string name, Sprite sprite, params UnityAction[] onClick)
	{
		return Wire(Picture(parent, name, sprite).gameObject.AddComponent<Button>(), onClick);
	}

	static Button Wire(Button button, UnityAction[] onClick)
	{
		// Listeners are added in the order they were given.
		foreach (var call in onClick)
			button.onClick.AddListener(call);
		return button;
	}
}
