using System;
using System.Linq;
using UnityEngine;
using Lorratro.Game.Views.Global;
using Lorratro.Game.Views.Characters.AI;
using Xunit;
using Xunit.Abstractions;
using L = LevelScene;
namespace Lorratro.Tests {
public class ProbeTests : GameTest {
	readonly ITestOutputHelper o; public ProbeTests(ITestOutputHelper o) { this.o = o; }
	void P(string s) { o.WriteLine(s); }
	[Fact] public void Probe() {
		Play();
		P("player " + Player.transform.position + " state " + State);
		Player.transform.position = new Vector3(9.5f, 0.95f, 0);
		for (int i = 0; i < 10; i++) { Host.Step(); P("player " + Player.transform.position + " cam " + Camera.main.transform.position); }
		var sentry = One<SentryView>();
		Put(Player, sentry.transform.position.x - 6);
		P("sentry " + sentry.transform.position + " player " + Player.transform.position + " gadgets " + string.Join(",", Player.gadgets.Select(g => g == null ? "null" : g.name + ":" + g.ammunition)));
		P(Do("press DanceButton"));
		for (int i = 0; i < 20; i++) { Host.Step(); P("state " + State + " sentry " + sentry.transform.position + " active " + Field<bool>(sentry, "active") + " eq " + (Player.equipedGadget == null ? "-" : Player.equipedGadget.name)); }
		foreach (var l in Log) P(l);
	}
	[Fact] public void Ledge() {
		Play();
		Put(Player, L.LedgeLeft - 3);
		P("player " + Player.transform.position);
		P(Do("hold " + (L.LedgeLeft + 1) + " 1 0.4"));
		P("player " + Player.transform.position + " state " + State);
		Input.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(L.LedgeLeft + 1, 4, 0)), true);
		for (int i = 0; i < 40; i++) { Host.Step(); P("player " + Player.transform.position + " state " + State + " grounded " + Player.GetComponent<Prime31.CharacterController2D>().isGrounded + " h " + Field<int>(Field<object>(Player, "collisionState"), "hIndex")); }
		foreach (var l in Log) P(l);
	}
	[Fact] public void Captions() {
		Saved("levelUnlocked", 1);
		Saved("captionsOn", 0);
		Play();
		P("captions " + Get<Lorratro.Main.Model.IPlayerModel>().captionsOn);
		Put(Player, L.ExitTerminalX);
		P(Tap(L.ExitTerminalX, 1));
		Until(() => All<CutsceneView>().Any(), 3, "the outro");
		var outro = One<CutsceneView>();
		foreach (var s in outro.Subtitles) P(s.name + " parent " + (s.transform.parent == null ? "none" : s.transform.parent.name) + " same " + (s.transform.parent == outro.transform) + " en " + s.GetComponent<UnityEngine.UI.Text>().enabled);
		var list = Field<System.Collections.Generic.List<UnityEngine.UI.Text>>(outro, "_captionTextList");
		P("list " + list.Count + " " + string.Join(",", list.Select(t => t.enabled + "/" + (t.transform.parent == outro.transform))));
		foreach (var l in Log) P(l);
	}
}}
