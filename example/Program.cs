/*
 * Drives one scripted run of the game: Main alternates messages to the current screen's objects
 * with Show, Frames and Print. The static fields are shared by all of them and hold the objects of
 * whatever screen Show last built. After any message that may load a level, Show has to run before
 * the new screen's objects are used. Show sends Awake to every object first and only then Start,
 * and Frames keeps Unity's order within a frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part for one run of the game through the stand-in in stubs/. It builds
/// in code the screens the run touches, as their scenes would, delivers Awake and Start, then
/// FixedUpdate and Update each frame, the buttons' messages and the triggers of what meets, and
/// builds the screen a script loads. All it prints comes from the scripts.
/// </summary>
public static class Program
{
	/// <summary>
	/// Seconds per frame, so 75 frames make the 1.5 s printed after the carry.
	/// </summary>
	const float FrameTime = 0.02f;
	/// <summary>
	/// Only objects made through Make are listed here, in creation order. Objects a script creates
	/// itself, such as one-shot sounds or copies, never get FixedUpdate or Update from Frames.
	/// </summary>
	static readonly List<GameObject> screen = new List<GameObject>();
	/// <summary>
	/// Starts as null, so the first Show always builds a screen.
	/// </summary>
	static string shown;
	/// <summary>
	/// After a level load these still point at the old, destroyed objects. Those compare equal to
	/// null and ignore SendMessage until Show builds replacements.
	/// </summary>
	static GameObject menu, levelSelect, upButton, rocket, picker, coin, person, safetyBase, home, scores;
	/// <summary>
	/// Null unless level 1 is shown; Print and Frames skip the rocket whenever it is null.
	/// </summary>
	static RocketHandler handler;

	public static void Main () {
		// Nothing exists yet, so this only sets the level name that the following Show builds.
		Application.LoadLevel("main");
		Show();
		Print("main menu");

		menu.SendMessage("LetsStart");
		Show();
		Print("Play");

		levelSelect.SendMessage("LoadLvl1");
		Show();
		Print("level 1");

		upButton.SendMessage("OnPress", true);
		Frames(10);
		Print("flying, Up held for 10 frames");
		upButton.SendMessage("OnPress", false);
		Frames(1);
		Print("Up let go");

		// With no physics the host decides who touches whom, passing the other object's collider
		// as the trigger argument.
		coin.SendMessage("OnTriggerEnter2D", rocket.collider2D);
		Print("coin taken");

		person.SendMessage("OnTriggerEnter2D", picker.collider2D);
		// The person entered the picker's trigger first, as in the tests, because a PickDown with
		// nothing under the picker only lowers it.
		rocket.SendMessage("PickDown");
		// 75 × 0.02 = 1.5 s, past the 1.2 s after which RuleTests treats a person as carried.
		Frames(75);
		Print("person picked and carried for 1.5 s, at height " + person.transform.position.y.ToString("0.00"));
		rocket.SendMessage("PickDown");
		// One frame lets the person's Update see the release before it leaves the picker and meets
		// the base.
		Frames(1);
		person.SendMessage("OnTriggerExit2D", picker.collider2D);
		person.SendMessage("OnTriggerEnter2D", safetyBase.collider2D);
		Print("person let go over the safety base, landed");

		home.SendMessage("OnTriggerEnter2D", rocket.collider2D);
		Print("home reached");

		// The key counts as down only until Time.Advance at the end of the next frame, so exactly
		// one round of Update sees it.
		Input.PressKey(KeyCode.Escape);
		Frames(1);
		Show();
		Print("Escape");

		menu.SendMessage("ShowHighScore");
		Show();
		// The high-score labels are filled in Update, not Start, so one frame must run before
		// printing.
		Frames(1);
		Print("high scores");
	}

	static void Print (string step) {
		Console.WriteLine("== " + step + ": level \"" + Application.loadedLevelName + "\"");
		if (handler != null) {
			Console.WriteLine("   rocket height " + rocket.transform.position.y.ToString("0.00") + ", speed (" + handler.rigidbody2D.velocity.x + ", " + handler.rigidbody2D.velocity.y + ")");
			Console.WriteLine("   coins " + Text(handler.CoinScore) + ", people " + Text(handler.PosScrObj) + ", total " + Text(handler.totalSCR));
		}
		// PlayerPrefs.GetInt reads 0 for a key never set.
		Console.WriteLine("   saved hs1 " + PlayerPrefs.GetInt("hs1") + ", level " + PlayerPrefs.GetInt("level"));
		if (scores != null)
			Console.WriteLine("   high-score label 1: " + Text(((highscore)scores.GetComponent(typeof(highscore))).sc1));
	}

	static string Text (GameObject label) {
		return ((UILabel)label.GetComponent(typeof(UILabel))).text;
	}

	// One frame: the physics step, the host's own physics moving the rocket with its picker, then
	// Update, then the clock moves on.
	static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			foreach (GameObject go in screen.ToArray())
				go.SendMessage("FixedUpdate");
			// Transform positions are absolute and a parent does not carry its children, so the
			// picker must be moved alongside the rocket. With velocity (2, 1), each frame adds
			// (0.04, 0.02).
			if (handler != null && rocket != null) {
				Vector2 v = handler.rigidbody2D.velocity;
				foreach (GameObject moved in new GameObject[] { rocket, picker }) {
					moved.transform.position = new Vector3(moved.transform.position.x + v.x * FrameTime, moved.transform.position.y + v.y * FrameTime, 0);
				}
			}
			foreach (GameObject go in screen.ToArray())
				go.SendMessage("Update");
			// Runs any coroutines and delayed Destroys that fall due, after Update, then clears
			// pressed keys.
			Time.Advance(FrameTime);
		}
	}

	// Builds the screen the scripts loaded, when it is not the one shown, then Awake and Start.
	static void Show () {
		// Calling Show again without a level change rebuilds nothing, so it can safely follow
		// every step.
		if (Application.loadedLevelName == shown)
			return;
		shown = Application.loadedLevelName;
		// The old objects were already destroyed by LoadLevel; this only drops the host's
		// references to them.
		screen.Clear();
		handler = null;
		scores = null;
		// An unknown level name builds an empty screen.
		if (shown == "main")
			BuildMenu();
		else if (shown == "levels")
			BuildLevelSelect();
		else if (shown == "lvl1")
			BuildLevel1();
		else if (shown == "hscore")
			BuildHighScores();
		// Every object gets Awake before any gets Start, so a Start may rely on another object's
		// Awake.
		foreach (GameObject go in screen.ToArray())
			go.SendMessage("Awake");
		foreach (GameObject go in screen.ToArray())
			go.SendMessage("Start");
	}

	static GameObject Make (string name, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		// Every object gets a collider, so collider2D is never null when passed to a trigger.
		go.AddComponent<Collider2D>();
		screen.Add(go);
		return go;
	}

	static GameObject Label (string text) {
		GameObject go = Make("label");
		go.AddComponent<UILabel>().text = text;
		return go;
	}

	static void BuildMenu () {
		menu = Make("menu");
		menu.AddComponent<AudioSource>();
		mainSc script = menu.AddComponent<mainSc>();
		script.OnBg = Make("on");
		script.OffBg = Make("off");
		script.MainAUd = new AudioClip();
	}

	static void BuildLevelSelect () {
		levelSelect = Make("levels");
		levels script = levelSelect.AddComponent<levels>();
		script.openlvl2 = Make("open2");
		script.openlvl3 = Make("open3");
		script.openlvl4 = Make("open4");
		script.openlvl5 = Make("open5");
		script.closelvl2 = Make("lock2");
		script.closelvl3 = Make("lock3");
		script.closelvl4 = Make("lock4");
		script.closelvl5 = Make("lock5");
	}

	static void BuildLevel1 () {
		rocket = Make("rocket", "rocket");
		rocket.transform.position = new Vector3(0, 2, 0);
		rocket.AddComponent<Rigidbody2D>().gravityScale = 0;
		rocket.AddComponent<AudioSource>();
		handler = rocket.AddComponent<RocketHandler>();
		handler.speed = 0.5f;
		handler.speed2 = 0.5f;
		handler.MoveSpeed = 2;
		handler.moving = true;
		handler.lvlName = "lvl1";
		handler.RocketModel = Make("model");
		handler.RocketModel.AddComponent<Animator>();
		handler.RocketModel.transform.parent = rocket.transform;
		picker = Make("picker", "picker");
		picker.transform.position = new Vector3(0, 1, 0);
		// This chain of parents is what lets a script search the rocket's children for the picker,
		// even though Frames moves the picker by hand.
		picker.transform.parent = handler.RocketModel.transform;
		handler.CoinScore = Label("0");
		handler.PosScrObj = Label("0");
		handler.totalSCR = Label("0");
		handler.EndUI = Make("end screen");

		upButton = Make("up");
		upButton.AddComponent<UpButton>();
		coin = Make("coin");
		coin.AddComponent<Points>();
		person = Make("person", "audiance");
		person.AddComponent<Rigidbody2D>();
		person.AddComponent<AudioSource>();
		person.AddComponent<AudianceScr>().Blood = Make("blood");
		safetyBase = Make("safety base", "saftybase");
		home = Make("home");
		ReachHome reach = home.AddComponent<ReachHome>();
		reach.ScoreSave = "hs1";
		reach.thisLevel = 1;
		reach.levelOpen = 2;
		Make("replay").AddComponent<replay>();
	}

	static void BuildHighScores () {
		scores = Make("high scores");
		highscore script = scores.AddComponent<highscore>();
		script.sc1 = Label("-");
		script.sc2 = Label("-");
		script.sc3 = Label("-");
		script.sc4 = Label("-");
		script.sc5 = Label("-");
	}
}
