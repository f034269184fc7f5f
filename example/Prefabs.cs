// The example's prefabs, built in code with blank placeholder art as the prefab files would hold them:
// the player's five gadgets (PlayerView instantiates them under its body), the EMP and concussion
// grenades the bomb bags pool, and the intro and outro cutscenes the level data names.
// Also the few small builder helpers LevelScene.cs shares.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Prime31;
using UnityConstants;
using Lorratro.Game.Behaviours.Gadgets;
using Lorratro.Game.Views.Characters.Players.Gadgets;
using Lorratro.Game.Views.Global;

public static class Prefabs
{
	// Prefab names (the HUD's gadget buttons and the level's player use them).
	public const string Grapple = "Grapple";
	public const string DanceRay = "DanceRay";
	public const string ConcussionBombBag = "ConcussionBombBag";
	public const string EmpBombBag = "EmpBombBag";
	public const string Flash = "Flash";
	public const string ConcussionGrenade = "ConcussionGrenade";
	public const string EmpGrenade = "EmpGrenade";
	public const string IntroCutscene = "IntroCutscene";
	public const string OutroCutscene = "OutroCutscene";

	// Rounds each gadget starts with (the grapple has no count: -1).
	public const int Rounds = 3;
	// A cutscene's captions show for this long; then its animation ends it.
	public const float CutsceneSeconds = 6f;

	public static void Register()
	{
		Grenade(EmpGrenade, GrenadeType.EMP);
		Grenade(ConcussionGrenade, GrenadeType.CONCUSSION);

		// A gadget prefab's position is its offset under the player's body (PlayerView.init). The
		// grapple sits above the head so its hook, pulled back to -0.51 under it, still touches
		// the ceiling the player hangs from.
		Gadget<GrappleBehaviour>(Grapple, 0f, 1.85f, Layers.GroundMask, -1, (grapple, go) =>
		{
			grapple.hook = Make("GrappleHook", go, 0, 0);
			Art(grapple.hook, "GrappleHook");
			grapple.hook.AddComponent<Animator>();
			grapple.line = Make("GrappleLine", go, 0, 0);
			Art(grapple.line, "GrappleLine");
			grapple.shoot = Clip("GrappleShoot");
			grapple.connect = Clip("GrappleConnect");
			grapple.zipUp = Clip("GrappleZipUp");
			grapple.land = Clip("GrappleLand");
			grapple.disconnect = Clip("GrappleDisconnect");
		});
		// The dance effect is part of the ray's prefab: the ray moves it out of the player and
		// copies it for each shot.
		Gadget<DanceRayBehaviour>(DanceRay, 0.5f, 0.2f, Layers.EnemyMask | Layers.GroundMask | Layers.ObstacleMask, Rounds, (ray, go) =>
		{
			ray.effect = Make("DanceEffect", go, 0, 0).AddComponent<ParticleSystem>();
			ray.effect.startSpeed = 5;
			go.GetComponent<AudioSource>().clip = Clip("DanceRay");
		});
		Gadget<ConcussionBombBagBehaviour>(ConcussionBombBag, 0.3f, 0.2f, 0, Rounds, (bag, go) =>
			bag.grenade = Host.GetPrefab(ConcussionGrenade).GetComponent<GrenadeView>());
		Gadget<EmpBombBagBehaviour>(EmpBombBag, 0.3f, 0.2f, 0, Rounds, (bag, go) =>
			bag.grenade = Host.GetPrefab(EmpGrenade).GetComponent<GrenadeView>());
		Gadget<FlashBehaviour>(Flash, 0.4f, 0.5f, Layers.EnemyMask | Layers.GroundMask | Layers.ObstacleMask, Rounds, (flash, go) =>
		{
			var light = Make("FlashLight", go, 0, 0);
			Art(light, "FlashLight");
			flash.light = light.AddComponent<DynamicLight>();
			flash.light.lightRadius = 6;
		});

		Cutscene(IntroCutscene, "Intro", "Intro caption 1", "Intro caption 2", "Intro caption 3");
		Cutscene(OutroCutscene, "Outro", "Outro caption 1", "Outro caption 2", "Outro caption 3");
	}

	static void Gadget<T>(string name, float x, float y, int layerMask, int rounds, System.Action<T, GameObject> parts) where T : GadgetBehaviour
	{
		Host.BuildPrefab(name, go =>
		{
			go.transform.position = new Vector3(x, y, 0);
			Sound(go);
			var gadget = go.AddComponent<T>();
			gadget.layerMask = layerMask;
			gadget.ammunition = rounds;
			parts(gadget, go);
		});
	}

	// A grenade flies under gravity with its own controller, sticks, then its light grows and
	// stuns what it reaches. The bag keeps it hidden until thrown.
	static void Grenade(string name, GrenadeType type)
	{
		Host.BuildPrefab(name, go =>
		{
			Box(go, 0.3f, 0.3f, false);
			go.AddComponent<CharacterController2D>().platformMask = Layers.GroundMask | Layers.ObstacleMask;
			Art(go, name);
			Sound(go);
			var grenade = go.AddComponent<GrenadeView>();
			grenade.type = type;
			grenade.layerMask = Layers.EnemyMask | Layers.PlayerMask;
			grenade.toss = Clip("GrenadeToss");
			grenade.stick = Clip("GrenadeStick");
			grenade.explosion = Clip(name + "Explosion");
			grenade.light = Make(name + "Light", go, 0, 0).AddComponent<DynamicLight>();
			grenade.effect = Make(name + "Blast", go, 0, 0);
			Art(grenade.effect, name + "Blast");
			grenade.effect.SetActive(false);
		});
	}

	// A cutscene: a picture, a title and its captions (the Subtitles); its animation starts the
	// audio and, once the captions have been shown, ends the cutscene.
	static void Cutscene(string name, string title, params string[] captions)
	{
		Host.BuildPrefab(name, go =>
		{
			go.layer = Layers.UI;
			var picture = Make(name + "Picture", go, 0, 0).AddComponent<Image>();
			picture.sprite = new Sprite { name = name };
			// A full-screen picture on the UI layer is what the player's input ignores touches over:
			// its collider covers the camera's view wherever the camera is in the example's levels.
			Box(picture.gameObject, 200, 100, false);
			var heading = Make(name + "Title", go, 0, 0).AddComponent<Text>();
			heading.text = title;
			heading.gameObject.AddComponent<LetterSpacing>().spacing = 10;
			var view = go.AddComponent<CutsceneView>();
			view.Subtitles = new List<GameObject>();
			for (int i = 0; i < captions.Length; i++)
			{
				var caption = Make("Caption" + (i + 1), go, 0, 0);
				caption.AddComponent<Text>().text = captions[i];
				view.Subtitles.Add(caption);
			}
			Sound(go).clip = Clip(name + "Audio");
			go.AddComponent<Animator>().AddStartClip((0f, "StartAudio"), (CutsceneSeconds, "OnCutsceneEnded"));
		});
	}

	// --- small builder helpers, shared with LevelScene.cs ---

	// A child of parent (or a root) at local x, y; it takes its parent's layer unless given one.
	internal static GameObject Make(string name, GameObject parent, float x, float y, int layer = -1)
	{
		var go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		if (layer >= 0)
			go.layer = layer;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	internal static SpriteRenderer Art(GameObject go, string sprite)
	{
		var renderer = go.AddComponent<SpriteRenderer>();
		renderer.sprite = new Sprite { name = sprite };
		return renderer;
	}

	internal static BoxCollider2D Box(GameObject go, float width, float height, bool trigger, float centerY = 0)
	{
		var box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.center = new Vector2(0, centerY);
		box.isTrigger = trigger;
		return box;
	}

	internal static AudioSource Sound(GameObject go)
	{
		return go.AddComponent<AudioSource>();
	}

	internal static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}
