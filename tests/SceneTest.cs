using UnityEngine;
using Xunit;

// The stand-in host keeps its scene, clock and prefs in statics: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts clean, with no prefs and no objects (loading a level clears the scene), and
/// builds in code only what its scene needs, as Unity would join it.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest () {
		PlayerPrefs.DeleteAll();
		Application.LoadLevel("test");
	}

	protected static GameObject Obj (string tag) {
		GameObject go = new GameObject(tag);
		go.tag = tag;
		go.AddComponent<Collider2D>();
		return go;
	}

	protected static GameObject Label () {
		GameObject go = new GameObject("label");
		go.AddComponent<UILabel>();
		return go;
	}

	protected static string Text (GameObject label) {
		return ((UILabel)label.GetComponent(typeof(UILabel))).text;
	}

	// Unity tells the receiver that the other's collider has entered its trigger.
	protected static void Enter (GameObject receiver, GameObject other) {
		receiver.SendMessage("OnTriggerEnter2D", other.collider2D);
	}

	protected static RocketHandler Rocket () {
		GameObject rocket = Obj("rocket");
		rocket.AddComponent<Rigidbody2D>();
		rocket.AddComponent<AudioSource>();
		RocketHandler handler = rocket.AddComponent<RocketHandler>();
		handler.RocketModel = new GameObject("model");
		handler.RocketModel.AddComponent<Animator>();
		handler.RocketModel.transform.parent = rocket.transform;
		Obj("picker").transform.parent = handler.RocketModel.transform;
		handler.EndUI = new GameObject("end");
		handler.CoinScore = Label();
		handler.PosScrObj = Label();
		handler.totalSCR = Label();
		rocket.SendMessage("Start");
		return handler;
	}
}
