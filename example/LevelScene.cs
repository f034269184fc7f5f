// The example's level scenes "Level 1".."Level 24", all from one builder, with blank placeholder art:
// LevelRoot with the ground, the player and every kind of level object, laid out along x so a player
// starting near x = 0 meets them in order. The layout below is what the README and the tests use.
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using UnityConstants;
using UnityToolbag;
using Lorratro.Game;
using Lorratro.Game.Behaviours;
using Lorratro.Game.Behaviours.Gadgets;
using Lorratro.Game.Views.Characters.AI;
using Lorratro.Game.Views.Characters.Players;
using Lorratro.Game.Views.Characters.Shared;
using Lorratro.Game.Views.Objects;

public static class LevelScene
{
	// Layout (world units; the ground's top is y = 0; 1024x768 with orthographicSize 5 shows about
	// ±6.7 by ±5 around the camera, which follows the player). A character's position is the centre
	// of its 0.8 x 1.8 box, so one standing on the ground is at y = 0.9; objects the player stands
	// at (terminals, vents, doors) are at that height too. Walls are at LeftWallX and RightWallX.
	public const float StandY = 0.9f;
	public const float LeftWallX = -3f;
	public const float SpawnX = 0f;               // player, facing right
	public const float TutorialTerminalX = 3f;    // TutorialButtonView, page 0: any click on it
	public const float VentAX = 6f;               // VentView, linked to vent B
	public const float SentryLeftX = 12f;         // SentryView walks between these two points,
	public const float SentryRightX = 18f;        //   starting between them towards the left one;
	public const float GuardSight = 3f;           //   guards see this far from their eyes, 1 ahead of them
	public const float VentBX = 24f;              // VentView, linked to vent A
	public const float FloorTrapX = 27f;          // FloorTrapView (1.2 wide), on the ground
	public const float PlatformX = 27f;           // DisapearingPlatformView over the trap, 2 wide,
	public const float PlatformTop = 2.6f;        //   0.6 thick, on 7 s, off 4 s (climb it by its edge)
	public const float DoorTerminalX = 30f;       // ButtonView -> the locked door
	public const float DoorX = 33f;               // DoorView, locked; opens while the player is within 1.5
	public const float LaserTerminalX = 36f;      // ButtonView -> the laser
	public const float LaserX = 39f;              // LaserView, from the floor to the ceiling, on for
	public const float LaserSeconds = 10f;        //   this long, then off as long (a won hack: off till its next on phase)
	public const float CeilingLeft = 38f;         // the ceiling (in the tile map, for the grapple and
	public const float CeilingRight = 49f;        //   the laser) spans these x,
	public const float CeilingBottom = 4.5f;      //   from this height up 0.5
	public const float SecurityCameraX = 44.5f;   // SecurityCameraView under the ceiling, sweeping
	public const float SecurityCameraY = 4.1f;    //   between -150 and -30 degrees (down-left to down-right)
	public const float LedgeLeft = 51f;           // a block to grab and climb: x 51..54,
	public const float LedgeRight = 54f;
	public const float LedgeTop = 2.5f;           //   2.5 high
	public const float LadderWallLeft = 57f;      // a wall x 57..60, 5 high, with the ladder on its
	public const float LadderWallRight = 60f;     //   left face
	public const float LadderWallTop = 5f;
	public const float GuardX = 68f;              // StationaryView facing left (towards the player)
	public const float ExitDoorX = 74f;           // ExitDoorView with the head hunter
	public const float ExitTerminalX = 78f;       // ExitTerminalView
	public const float RightWallX = 81f;

	const int Solid = Layers.GroundMask | Layers.ObstacleMask;	// what characters stand on and walk into
	const int Sight = Layers.PlayerMask | Layers.GroundMask | Layers.ObstacleMask;	// what guards' eyes meet

	public static void Register()
	{
		for (int n = 1; n <= 24; n++)
		{
			// Build indices come from UnityConstants.Scenes (Level_8 and Level_9 are swapped there).
			int index = (int)typeof(UnityConstants.Scenes).GetField("Level_" + n).GetRawConstantValue();
			Host.RegisterScene(index, "Level " + n, Build);
		}
	}

	static void Build()
	{
		var root = new GameObject("LevelRoot");
		root.AddComponent<LevelRoot>();

		// Ground, walls and the ceiling
		var ground = Make("Ground", root, (LeftWallX + RightWallX) / 2, -0.5f, Layers.Ground);
		Prefabs.Box(ground, RightWallX - LeftWallX + 2, 1, false);
		Art(ground, "Ground");
		Block("LeftWall", root, LeftWallX - 1, LeftWallX, 0, 10, "Wall");
		Block("RightWall", root, RightWallX, RightWallX + 1, 0, 10, "Wall");
		// The tile map's colliders (the ceiling) turn into polygons when the level starts.
		var tileMap = Make("TileMap", root, 0, 0);
		var renderData = Make("TileMapRenderData", tileMap, 0, 0);
		tileMap.AddComponent<tk2dTileMap>().renderData = renderData;
		tileMap.AddComponent<ConvertCollidersForPolyNav>();
		tileMap.AddComponent<SortingLayerExposed>();
		Block("Ceiling", renderData, CeilingLeft, CeilingRight, CeilingBottom, CeilingBottom + 0.5f, "Ceiling");
		// Rocks falling down the shaft behind the left wall are put back at the top.
		var stone = Make("Stone", root, LeftWallX - 2, 8);
		Art(stone, "Stone");
		stone.AddComponent<Rigidbody2D>();
		stone.AddComponent<restoreStone>();

		Player(root);

		Clickable<TutorialButtonView>(root, "TutorialTerminal", TutorialTerminalX, "TutorialTerminal").openTerminal = Clip("OpenTerminal");

		var ventA = Clickable<VentView>(root, "VentA", VentAX, "Vent");
		var ventB = Clickable<VentView>(root, "VentB", VentBX, "Vent");
		ventA.linkedVent = ventB;
		ventB.linkedVent = ventA;
		foreach (var vent in new[] { ventA, ventB })
		{
			var fan = Make("VentFan", vent.gameObject, 0, -0.3f);
			Art(fan, "VentFan");
			fan.AddComponent<rotate>();
		}

		var a = Make("SentryPointA", root, SentryLeftX, StandY);
		var b = Make("SentryPointB", root, SentryRightX, StandY);
		var sentry = Guard<SentryView>(root, "Sentry", (SentryLeftX + SentryRightX) / 2, 1);
		sentry.route = new List<Transform> { a.transform, b.transform };

		var trap = Make("FloorTrap", root, FloorTrapX, 0.1f);
		Prefabs.Box(trap, 1.2f, 0.2f, true);
		Art(trap, "FloorTrap");
		trap.AddComponent<FloorTrapView>();

		var platform = Block("DisappearingPlatform", root, PlatformX - 1, PlatformX + 1, PlatformTop - 0.6f, PlatformTop, null);
		platform.AddComponent<tk2dSprite>().spriteName = "disPlatOn";
		Prefabs.Sound(platform);
		var platformView = platform.AddComponent<DisapearingPlatformView>();
		platformView.disappear = Clip("PlatformOff");
		platformView.reappear = Clip("PlatformOn");

		var door = Door(root, "Door", DoorX);
		Terminal(root, "DoorTerminal", DoorTerminalX, door);

		Terminal(root, "LaserTerminal", LaserTerminalX, Laser(root, "Laser", LaserX));

		SecurityCamera(root, "SecurityCamera", SecurityCameraX, SecurityCameraY);

		Block("Ledge", root, LedgeLeft, LedgeRight, 0, LedgeTop, "Ledge");

		var ladderWall = Block("LadderWall", root, LadderWallLeft, LadderWallRight, 0, LadderWallTop, "Wall");
		// The ladder's trigger starts just short of the wall, so the player enters it only when
		// walking into the wall (PlayerView climbs only when against a wall).
		var ladder = Make("Ladder", root, LadderWallLeft + 0.13f, LadderWallTop / 2);
		ladder.tag = "Ladder";
		Prefabs.Box(ladder, 0.3f, LadderWallTop, true);
		Art(ladder, "Ladder");
		ladder.AddComponent<LadderView>().wall = ladderWall;

		// Scale -1 mirrors the guard to face left; EnemyView moves the mirroring onto its body.
		var guard = Guard<StationaryView>(root, "Guard", GuardX, 1);
		guard.transform.localScale = new Vector3(-1, 1, 1);

		var exit = Clickable<ExitDoorView>(root, "ExitDoor", ExitDoorX, "ExitDoor");
		exit.gameObject.tag = "Goal";
		exit.gameObject.AddComponent<Animator>();
		exit.sprites = new List<Renderer> { exit.clickArea.GetComponent<Renderer>() };
		exit.hasHeadHunter = true;
		var headHunter = Make("HeadHunter", exit.gameObject, 1.2f, 0);
		Art(headHunter, "HeadHunter");
		exit.headHunter = headHunter.transform;
		exit.open = Clip("ExitDoorOpen");
		exit.close = Clip("ExitDoorClose");
		exit.headHunterLaugh = Clip("HeadHunterLaugh");

		Clickable<ExitTerminalView>(root, "ExitTerminal", ExitTerminalX, "ExitTerminal").open = Clip("OpenTerminal");
	}

	// The player: body, audio, controller and the five gadgets (prefabs it instantiates under its body).
	static void Player(GameObject root)
	{
		var go = Make("Player", root, SpawnX, StandY + 0.05f, Layers.Player);
		go.tag = "Player";
		Character(go);
		go.AddComponent<Animator>();
		var player = go.AddComponent<PlayerView>();
		player.layerMask = Layers.GroundMask;
		player.uiLayerMask = Layers.UIMask;
		player.body = Body(go, "PlayerBody", null);

		var sound = Make("PlayerAudio", go, 0, 0);
		Prefabs.Sound(sound);
		player.audio = sound.AddComponent<PlayerAudioView>();
		player.audio.walk = Clip("Walk");
		player.audio.run = Clip("Run");
		player.audio.jump = Clip("Jump");
		player.audio.land = Clip("Land");
		player.audio.grab = Clip("Grab");
		player.audio.climb = Clip("Climb");
		player.audio.climbing = Clip("Climbing");
		player.audio.grapple = Clip("Grapple");

		player.gadgets = new List<GadgetBehaviour>
		{
			Gadget<GrappleBehaviour>(Prefabs.Grapple),
			Gadget<DanceRayBehaviour>(Prefabs.DanceRay),
			Gadget<ConcussionBombBagBehaviour>(Prefabs.ConcussionBombBag),
			Gadget<EmpBombBagBehaviour>(Prefabs.EmpBombBag),
			Gadget<FlashBehaviour>(Prefabs.Flash),
		};
	}

	static T Gadget<T>(string prefab) where T : GadgetBehaviour
	{
		return Host.GetPrefab(prefab).GetComponent<T>();
	}

	// A guard: a character that sees through a light cone and hears the alarm; its body's renderer
	// tells it when it is on screen (only then do its eyes work).
	static T Guard<T>(GameObject root, string name, float x, float y) where T : EnemyView
	{
		var go = Make(name, root, x, y, Layers.Enemy);
		go.tag = "Enemy";
		Character(go);
		var guard = go.AddComponent<T>();
		guard.walkSpeed = 2;
		guard.runSpeed = 4;
		guard.sightRange = GuardSight;
		AI(guard, name, 1, 0.814f);
		guard.flashHit = Hidden(go, name + "FlashHit");
		guard.stunHit = Hidden(go, name + "StunHit");
		guard.musicNote = Make(name + "MusicNote", guard.body.gameObject, 0, 1.2f).transform;
		return guard;
	}

	static GameObject Hidden(GameObject parent, string name)
	{
		var go = Make(name, parent, 0, 1.2f);
		Art(go, name);
		go.SetActive(false);
		return go;
	}

	// A security camera under the ceiling: it turns between its angles (degrees per second from its
	// speeds) and stops while it sees the player.
	static void SecurityCamera(GameObject root, string name, float x, float y)
	{
		var go = Make(name, root, x, y, Layers.Enemy);
		go.tag = "Enemy";
		Prefabs.Box(go, 0.6f, 0.4f, true);
		go.AddComponent<CharacterController2D>().platformMask = Solid;
		Prefabs.Sound(go);
		var view = go.AddComponent<SecurityCameraView>();
		view.angles = new List<float> { -150, -30 };
		view.walkSpeed = 30;
		view.runSpeed = 60;
		view.start = Clip("CameraStart");
		view.idle = Clip("CameraIdle");
		view.stop = Clip("CameraStop");
		view.shortOut = Clip("CameraShortOut");
		view.sightRange = 5;
		AI(view, name, 0.4f, 0);
	}

	// What guards and cameras share: body, eyes with their light cone, and voice.
	static void AI(AIView view, string name, float eyesX, float eyesY)
	{
		view.layerMask = Sight;
		view.body = Body(view.gameObject, name + "Body", view);

		var eyes = Make(name + "Eyes", view.gameObject, eyesX, eyesY);
		var light = Make(name + "Light", eyes, 0, 0);
		Art(light, "LightCone");
		light.AddComponent<SetRenderQueue>();
		var cone = light.AddComponent<DynamicLight>();
		cone.lightRadius = view.sightRange;
		var glow = Art(Make(name + "Glow", eyes, 0, 0), "EyesGlow");
		var behaviour = eyes.AddComponent<EyesBehaviour>();
		behaviour.light = cone;
		behaviour.glow = glow;
		behaviour.normalMaterial = Material("LightNormal");
		behaviour.alertMaterial = Material("LightAlert");
		behaviour.detectMaterial = Material("LightDetect");
		cone.lightMaterial = behaviour.normalMaterial;
		var eyesView = eyes.AddComponent<EyesView>();
		eyesView.light = cone;
		eyesView.normal = behaviour.normalMaterial;
		eyesView.alert = behaviour.alertMaterial;
		eyesView.detect = behaviour.detectMaterial;
		view.eyes = behaviour;

		var voice = Make(name + "Audio", view.gameObject, 0, 0);
		Prefabs.Sound(voice);
		view.audio = voice.AddComponent<AIAudioView>();
		view.audio.alert = new List<AudioClip> { Clip("GuardAlert") };
		view.audio.dance = new List<AudioClip> { Clip("GuardDance") };
		view.audio.stun = new List<AudioClip> { Clip("GuardStun") };
		view.audio.gameOver = new List<AudioClip> { Clip("GuardGameOver") };
	}

	// The box a character's controller moves (a trigger, so touching raises trigger messages).
	static void Character(GameObject go)
	{
		Prefabs.Box(go, 0.8f, 1.8f, true);
		go.AddComponent<CharacterController2D>().platformMask = Solid;
	}

	// The animated body; for a guard its renderer also reports when it comes on or goes off screen.
	static BodyView Body(GameObject character, string name, AIView ai)
	{
		var go = Make(name, character, 0, 0);
		Art(go, name);
		go.AddComponent<Animator>();
		go.AddComponent<BodyBehaviour>();
		if (ai != null)
			go.AddComponent<RendererBehaviour>().ai = ai;
		return go.AddComponent<BodyView>();
	}

	// A clickable object standing on the ground: its own trigger is the range the player must be in,
	// its click area (on the Interactable layer) is what is tapped, its glow shows while in range.
	static T Clickable<T>(GameObject root, string name, float x, string sprite) where T : ClickableView
	{
		var go = Make(name, root, x, StandY);
		Prefabs.Box(go, 3, 1.8f, true);
		Prefabs.Sound(go);
		var view = go.AddComponent<T>();
		view.layerMask = Layers.InteractableMask;
		var area = Make(name + "ClickArea", go, 0, 0.1f, Layers.Interactable);
		Art(area, sprite);
		view.clickArea = Prefabs.Box(area, 1, 1.4f, true);
		view.glow = Make(name + "Glow", go, 0, 0.1f);
		Art(view.glow, sprite + "Glow");
		view.glow.AddComponent<Animation>();
		view.glow.AddComponent<PlayAnimationOnEnableBehaviour>();
		view.glow.SetActive(false);
		return view;
	}

	// A hacking terminal: a won hack in range makes its interactive object (door, laser) act.
	static void Terminal(GameObject root, string name, float x, InteractiveView interactive)
	{
		var terminal = Clickable<ButtonView>(root, name, x, "Terminal");
		terminal.gameObject.tag = "Button";
		terminal.interactive = interactive;
		terminal.openTerminal = Clip("OpenTerminal");
	}

	// A locked door 3 high: its body blocks the way until it opens for a player within its trigger.
	static DoorView Door(GameObject root, string name, float x)
	{
		var go = Make(name, root, x, 1.5f);
		Prefabs.Box(go, 3, 3, true);
		Prefabs.Sound(go);
		go.AddComponent<Animator>();
		var door = go.AddComponent<DoorView>();
		door.locked = true;
		door.open = Clip("DoorOpen");
		door.close = Clip("DoorClose");
		door.doorBody = Make(name + "Body", go, 0, 0, Layers.Obstacle);
		Prefabs.Box(door.doorBody, 0.4f, 3, false);
		Art(door.doorBody, "Door");
		door.indicator = Make(name + "Indicator", go, 0, 1.8f).AddComponent<tk2dSprite>();
		door.indicator.spriteName = "doorLocked";
		return door;
	}

	// A laser on the floor shooting up to the ceiling; its trigger follows the beam.
	static LaserView Laser(GameObject root, string name, float x)
	{
		var go = Make(name, root, x, 0.25f);
		go.AddComponent<tk2dSprite>().spriteName = "laserEmitterOff";
		Prefabs.Box(go, 0.1f, 0.1f, true);
		Prefabs.Sound(go);
		var laser = go.AddComponent<LaserView>();
		laser.layerMask = Layers.GroundMask;
		laser.duration = LaserSeconds;
		laser.start = Clip("LaserStart");
		laser.loop = Clip("LaserLoop");
		laser.stop = Clip("LaserStop");
		go.GetComponent<AudioSource>().clip = laser.loop;
		// The beam's box (0.1 wide, 0.02 long per unit of scale) sizes the laser's trigger; it takes
		// no part in physics itself.
		var beam = Make(name + "Beam", go, 0, 0.3f);
		laser.beam = beam.AddComponent<tk2dSprite>();
		laser.beam.spriteName = "laserBeam";
		Prefabs.Box(beam, 0.1f, 0.02f, true, 0.01f).enabled = false;
		laser.glow = Make(name + "Glow", go, 0, 0.3f).AddComponent<tk2dSprite>();
		laser.glow.spriteName = "laserGlow";
		return laser;
	}

	// A solid block outlined by an edge collider (the player grabs a ledge by its edge's corners).
	// Unscaled, as the tile map's colliders are (their copies as polygons are made unscaled).
	static GameObject Block(string name, GameObject parent, float left, float right, float bottom, float top, string sprite)
	{
		var go = Make(name, parent, (left + right) / 2, (bottom + top) / 2, Layers.Ground);
		float x = (right - left) / 2, y = (top - bottom) / 2;
		go.AddComponent<EdgeCollider2D>().points = new[]
		{
			new Vector2(-x, -y), new Vector2(-x, y), new Vector2(x, y), new Vector2(x, -y), new Vector2(-x, -y),
		};
		if (sprite != null)
			Art(go, sprite);
		return go;
	}

	static GameObject Make(string name, GameObject parent, float x, float y, int layer = -1)
	{
		return Prefabs.Make(name, parent, x, y, layer);
	}

	static SpriteRenderer Art(GameObject go, string sprite)
	{
		return Prefabs.Art(go, sprite);
	}

	static AudioClip Clip(string name)
	{
		return Prefabs.Clip(name);
	}

	static Material Material(string name)
	{
		return new Material { name = name };
	}
}
