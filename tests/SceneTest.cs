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
		// The frame before is over: its keys are up, and what it left on the clock finds no object.
		Time.Advance(0);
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

	protected static int Count (string tag) {
		return GameObject.FindGameObjectsWithTag(tag).Length;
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

	// The rocket's contacts, with their spark prefab.
	protected static GameObject Contacts (RocketHandler rocket) {
		GameObject go = Obj("contacts");
		RocketConTacts contacts = go.AddComponent<RocketConTacts>();
		contacts.Rocket = rocket.gameObject;
		contacts.Spark = Obj("spark");
		return go;
	}

	protected static GameObject Picker () {
		return GameObject.FindGameObjectWithTag("picker");
	}

	protected static Animator Anim (RocketHandler rocket) {
		return (Animator)rocket.RocketModel.GetComponent(typeof(Animator));
	}

	// A person or an alien of the level, with its blood prefab, started after the rocket.
	protected static GameObject Person () {
		GameObject go = Body("audiance");
		go.AddComponent<AudianceScr>().Blood = Obj("blood");
		go.SendMessage("Start");
		return go;
	}

	protected static GameObject Alien () {
		GameObject go = Body("alien");
		go.AddComponent<alien>().AlienBlood = Obj("blood");
		go.SendMessage("Start");
		return go;
	}

	protected static GameObject Bomb () {
		GameObject go = Body("Bomb");
		CylinderBomb bomb = go.AddComponent<CylinderBomb>();
		bomb.AlienBlood = Obj("blood");
		bomb.Contactor = Obj("contactor");
		bomb.Contactor.AddComponent<Contactorsrc>();
		bomb.alienShipSiren = new AudioClip();
		bomb.alienblastsound = new AudioClip();
		go.SendMessage("Start");
		return go;
	}

	static GameObject Body (string tag) {
		GameObject go = Obj(tag);
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<AudioSource>();
		return go;
	}

	protected static GameObject Ufo () {
		GameObject go = Obj("ufo");
		go.AddComponent<AudioSource>();
		go.AddComponent<UfoSiren>().alienShipSiren = new AudioClip();
		go.SendMessage("Start");
		return go;
	}
}
