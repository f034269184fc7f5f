// The example's commands: the player's hand on the mouse and eye on the screen, one typed line each
// (wait S, tap X Y, hold X Y S, press NAME [N], screen).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs one typed command line: it splits the line into words, parses every argument as an
/// invariant-culture float and dispatches on the first word. Tap and hold turn a world point into a
/// screen point through the main camera, then drive Input.SetMouse around Host.Run or Host.Step so
/// the game sees a press and a release. Press and screen both walk ActiveObjects, a lazy
/// depth-first walk from Host.RootObjects. Its hierarchy order decides which button counts as
/// number N and the order in which the screen is printed.
/// </summary>
public static class Commands
{
	public static void Execute(string line, TextWriter output)
	{
		// A null separator array splits on any whitespace, and RemoveEmptyEntries drops the gaps,
		// so "  tap 1   2 " gives exactly three words.
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return;
		// The numbers array is indexed like words, and numbers[0] is never set. The numeric flag
		// stays true only if every argument parses, so "tap 1 x" falls to the default message.
		var numbers = new float[words.Length];
		bool numeric = true;
		for (int i = 1; i < words.Length; i++)
			numeric &= float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]);

		switch (words[0])
		{
			case "wait" when words.Length == 2 && numeric:
				Host.Run(numbers[1]);
				break;
			case "tap" when words.Length == 3 && numeric:
				Touch(output, numbers[1], numbers[2], 0);
				break;
			case "hold" when words.Length == 4 && numeric:
				Touch(output, numbers[1], numbers[2], numbers[3]);
				break;
			case "press" when words.Length == 2:
				Press(output, words[1], 1);
				break;
			// The press cases ignore the numeric flag and parse their count as an int. "press Door
			// 0" and "press Door 1.5" both fail this guard and end in the unknown-command message.
			case "press" when words.Length == 3 && int.TryParse(words[2], out int n) && n >= 1:
				Press(output, words[1], n);
				break;
			case "screen" when words.Length == 1:
				PrintScreen(output);
				break;
			default:
				output.WriteLine("unknown command: " + line.Trim() + "  (wait S | tap X Y | hold X Y S | press NAME [N] | screen)");
				break;
		}
	}

	// Presses the mouse at a world point (held for `seconds`, or for one frame), releases it, and
	// lets a couple of frames pass.
	static void Touch(TextWriter output, float x, float y, float seconds)
	{
		Camera camera = Camera.main;
		if (camera == null)
		{
			output.WriteLine("no main camera: nothing to tap");
			return;
		}
		Vector3 point = camera.WorldToScreenPoint(new Vector3(x, y, 0));
		// A hold of 0 seconds takes the one-frame Host.Step branch, so it behaves exactly like a
		// tap.
		Input.SetMouse(point, true);
		if (seconds > 0)
			Host.Run(seconds);
		else
			Host.Step();
		Input.SetMouse(point, false);
		for (int i = 0; i < 3; i++)
			Host.Step();
	}

	static void Press(TextWriter output, string name, int n)
	{
		Button button = null;
		int found = 0;
		// The found counter counts only objects with this name that carry a Button, in walk order,
		// so n = 2 picks the second such button. The break also stops the lazy walk early.
		foreach (var (go, _) in ActiveObjects())
		{
			if (go.name == name && go.GetComponent<Button>() != null && ++found == n)
			{
				button = go.GetComponent<Button>();
				break;
			}
		}
		if (button == null)
		{
			output.WriteLine("no active button " + name + (n > 1 ? " number " + n : ""));
			return;
		}
		// A button can be found but still have its component disabled or be non-interactable; this
		// is reported instead of invoking onClick.
		if (!button.isActiveAndEnabled || !button.interactable)
		{
			output.WriteLine(name + " cannot be pressed");
			return;
		}
		try
		{
			button.onClick.Invoke();
		}
		catch (Exception e)
		{
			// An exception from a click listener is logged, so the command loop keeps reading
			// lines; the frame step below runs either way.
			Host.Log(e.ToString());
		}
		Host.Step();
	}

	// What a player sees: the UI elements in hierarchy order (indented by depth), then the world
	// objects in the main camera's view.
	static void PrintScreen(TextWriter output)
	{
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "== screen at {0:0.00} s{1}", Time.time, Time.timeScale == 0 ? " (time stopped)" : ""));
		var world = new List<string>();
		Camera camera = Camera.main;
		var uiParents = new HashSet<Transform>();
		foreach (var (go, depth) in ActiveObjects())
		{
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			Button button = go.GetComponent<Button>();
			Animator animator = go.GetComponent<Animator>();
			// An object whose parent was marked UI counts as UI too. This works because the walk
			// always yields a parent before its children.
			bool ui = text != null || image != null || button != null || go.layer == UnityConstants.Layers.UI
				|| (go.transform.parent != null && uiParents.Contains(go.transform.parent));
			if (ui)
			{
				// The object is marked before the check for printable content, so an empty UI
				// container still makes its children UI.
				uiParents.Add(go.transform);
				string line = "";
				if (text != null && text.enabled && text.color.a > 0)
					line += " \"" + text.text + "\"" + Alpha(text.color);
				if (image != null && image.enabled && image.color.a > 0)
					line += " [" + (image.sprite != null ? image.sprite.name : "blank") + "]" + Alpha(image.color);
				if (button != null)
					line += button.isActiveAndEnabled && button.interactable ? " button" : " button (cannot press)";
				if (animator != null && !string.IsNullOrEmpty(animator.lastTrigger))
					line += " anim " + animator.lastTrigger;
				if (line != "")
					output.WriteLine(new string(' ', 2 * depth) + go.name + ":" + line);
				continue;
			}

			SpriteRenderer spriteRenderer = go.GetComponent<SpriteRenderer>();
			tk2dBaseSprite tk2d = go.GetComponent<tk2dBaseSprite>();
			string sprite = spriteRenderer != null && spriteRenderer.enabled && spriteRenderer.sprite != null && spriteRenderer.color.a > 0 ? spriteRenderer.sprite.name
				: tk2d != null ? tk2d.spriteName : null;
			// With no main camera no world object is listed; the footer line below reports that
			// case instead.
			if ((sprite == null && animator == null) || camera == null || !InView(camera, go.transform))
				continue;
			Vector3 p = go.transform.position;
			string worldLine = string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0.00}, {2:0.00})", go.name, p.x, p.y);
			if (sprite != null)
				worldLine += " [" + sprite + "]" + (spriteRenderer != null ? Alpha(spriteRenderer.color) : "");
			if (animator != null && !string.IsNullOrEmpty(animator.lastTrigger))
				worldLine += " anim " + animator.lastTrigger;
			world.Add(worldLine);
		}
		if (camera == null)
			output.WriteLine("-- no main camera");
		else
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "-- world seen by {0} at ({1:0.00}, {2:0.00})", camera.name, camera.transform.position.x, camera.transform.position.y));
		foreach (var line in world)
			output.WriteLine(line);
	}

	// Whether the object, as large as its scale, overlaps the camera's view.
	static bool InView(Camera camera, Transform t)
	{
		Vector3 p = camera.WorldToScreenPoint(t.position);
		// The corner is the screen-space offset of half the object's absolute scale, so a scale of
		// 2 counts as extending 1 unit each way from its centre.
		Vector3 corner = camera.WorldToScreenPoint(t.position + new Vector3(Math.Abs(t.lossyScale.x), Math.Abs(t.lossyScale.y), 0) * 0.5f) - p;
		return p.x + corner.x >= 0 && p.x - corner.x <= Screen.width && p.y + corner.y >= 0 && p.y - corner.y <= Screen.height;
	}

	static string Alpha(Color color)
	{
		// Only partly transparent colours are tagged: an alpha of 0.5 gives " alpha 0.5", and full
		// opacity adds nothing.
		return color.a < 1 ? string.Format(CultureInfo.InvariantCulture, " alpha {0:0.##}", color.a) : "";
	}

	// Every active object, depth first in hierarchy order, with its depth.
	static IEnumerable<(GameObject, int)> ActiveObjects()
	{
		var stack = new Stack<(Transform, int)>();
		var roots = new List<GameObject>(Host.RootObjects);
		// Roots, and below children, are pushed in reverse so that index 0 pops first, which gives
		// a pre-order walk in hierarchy order.
		for (int i = roots.Count - 1; i >= 0; i--)
			stack.Push((roots[i].transform, 0));
		while (stack.Count > 0)
		{
			var (t, depth) = stack.Pop();
			// Children of an inactive object are never pushed, so its whole subtree is skipped.
			if (t == null || !t.gameObject.activeInHierarchy)
				continue;
			yield return (t.gameObject, depth);
			for (int i = t.childCount - 1; i >= 0; i--)
				stack.Push((t.GetChild(i), depth + 1));
		}
	}
}
