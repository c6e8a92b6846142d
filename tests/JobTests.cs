/*
 * Each Fact builds only the objects one script needs with SceneTest's helpers and sends the
 * messages Unity would, such as Start, Update, FixedUpdate, OnPress, and trigger entries through
 * Enter. It then asserts on PlayerPrefs, active flags, audio sources, label text and whether
 * objects now equal null. Time.Advance is the only thing that moves coroutines and delayed
 * Destroys forward, so timing rules are checked by advancing just short of and just past a delay.
 */
using UnityEngine;
using Xunit;

/// <summary>One short test for each job in JOBS.md, through the scripts as a scene joins them.</summary>
public class JobTests : SceneTest
{
	/// <summary>
	/// Matches BuildMenu in the example, but sends only Start, not Awake.
	/// </summary>
	static mainSc Menu () {
		GameObject go = Obj("menu");
		go.AddComponent<AudioSource>();
		mainSc menu = go.AddComponent<mainSc>();
		menu.OnBg = Obj("on");
		menu.OffBg = Obj("off");
		menu.MainAUd = new AudioClip();
		go.SendMessage("Start");
		return menu;
	}

	[Fact]
	public void MainMenu () {
		mainSc menu = Menu();
		Assert.Equal(1, PlayerPrefs.GetInt("vol"));
		Assert.True(menu.audio.isPlaying && menu.audio.loop);
		Assert.Equal(0.2f, menu.audio.volume);
		Assert.Same(menu.MainAUd, menu.audio.clip);
		Assert.False(menu.OffBg.active);
		Assert.NotNull(AdBuddizBinding.publisherKey);
		Assert.True(AdBuddizBinding.adsCached);

		menu.LetsStart();
		Assert.Equal("levels", Application.loadedLevelName);
		// The count is taken here so that only the ad asked by ShowHighScore is checked.
		int asked = AdBuddizBinding.adsAsked;
		menu.ShowHighScore();
		Assert.Equal("hscore", Application.loadedLevelName);
		Assert.Equal(asked + 1, AdBuddizBinding.adsAsked);
		menu.LetsQuit();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void SoundSwitch () {
		mainSc menu = Menu();
		int asked = AdBuddizBinding.adsAsked;
		// Sound starts on, so the first PlayAudio switches it off.
		menu.gameObject.SendMessage("PlayAudio");
		Assert.Equal(0, PlayerPrefs.GetInt("vol"));
		Assert.True(menu.OffBg.active);
		Assert.False(menu.OnBg.active);
		Assert.False(menu.audio.isPlaying);

		// Reopened, the main menu keeps the saved off choice.
		Application.LoadLevel("main");
		menu = Menu();
		Assert.Equal(0, PlayerPrefs.GetInt("vol"));
		Assert.False(menu.audio.isPlaying);
		Assert.True(menu.OffBg.active && !menu.OnBg.active);

		menu.gameObject.SendMessage("PlayAudio");
		Assert.Equal(1, PlayerPrefs.GetInt("vol"));
		Assert.True(menu.OnBg.active);
		Assert.False(menu.OffBg.active);
		Assert.True(menu.audio.isPlaying);
		// One ad per switch: two switches give two ads, and the second Start asked none.
		Assert.Equal(asked + 2, AdBuddizBinding.adsAsked);
	}

	[Fact]
	public void LevelSelect () {
		// The saved level 3 should open levels 2 and 3 and lock levels 4 and 5.
		PlayerPrefs.SetInt("level", 3);
		GameObject go = Obj("levels");
		levels select = go.AddComponent<levels>();
		// Six slots let the index equal the level number; slots 0 and 1 stay empty.
		GameObject[] open = new GameObject[6], locks = new GameObject[6];
		for (int i = 2; i <= 5; i++) {
			open[i] = Obj("open");
			// The open markers start inactive, so seeing them active proves Awake or Start turned
			// them on.
			open[i].active = false;
			locks[i] = Obj("lock");
			typeof(levels).GetField("openlvl" + i).SetValue(select, open[i]);
			typeof(levels).GetField("closelvl" + i).SetValue(select, locks[i]);
		}
		go.SendMessage("Awake");
		go.SendMessage("Start");
		Assert.True(open[2].active && open[3].active);
		Assert.False(open[4].active || open[5].active);
		Assert.False(locks[2].active || locks[3].active);
		Assert.True(locks[4].active && locks[5].active);

		// Every button loads its level, even levels 4 and 5 that are shown as locked.
		for (int i = 1; i <= 5; i++) {
			typeof(levels).GetMethod("LoadLvl" + i).Invoke(select, null);
			Assert.Equal("lvl" + i, Application.loadedLevelName);
		}
	}

	[Fact]
	public void HighScoreScreen () {
		GameObject go = Obj("scores");
		highscore screen = go.AddComponent<highscore>();
		for (int i = 1; i <= 5; i++) {
			GameObject label = Label();
			((UILabel)label.GetComponent(typeof(UILabel))).text = "-";
			typeof(highscore).GetField("sc" + i).SetValue(screen, label);
			// Slots 1 to 4 get i × 100 (slot 2 gets 200). Slot 5 gets 0 and must keep "-", so 0
			// counts as no score.
			PlayerPrefs.SetInt("hs" + i, i < 5 ? i * 100 : 0);
		}
		go.SendMessage("Update");
		Assert.Equal(new[] { "100", "200", "300", "400", "-" }, new[] { Text(screen.sc1), Text(screen.sc2), Text(screen.sc3), Text(screen.sc4), Text(screen.sc5) });
		screen.Back();
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void Flying () {
		RocketHandler rocket = Rocket();
		rocket.speed = 1;
		rocket.speed2 = 0.5f;
		rocket.MoveSpeed = 3;
		rocket.moving = true;
		GameObject up = Obj("up"), down = Obj("down");
		up.AddComponent<UpButton>();
		down.AddComponent<ButtonDown>();
		up.SendMessage("Start");
		down.SendMessage("Start");
		Animator anim = Anim(rocket);

		up.SendMessage("OnPress", true);
		rocket.gameObject.SendMessage("FixedUpdate");
		rocket.gameObject.SendMessage("FixedUpdate");
		// Two steps with Up held and speed 1 give a vertical speed of 2. The horizontal speed is
		// MoveSpeed, 3.
		Assert.Equal(new Vector2(3, 2), rocket.rigidbody2D.velocity);
		Assert.True(anim.GetBool("Upper"));

		up.SendMessage("OnPress", false);
		down.SendMessage("OnPress", true);
		rocket.gameObject.SendMessage("FixedUpdate");
		// One step with Down held takes speed2 (0.5) off the 2.
		Assert.Equal(new Vector2(3, 1.5f), rocket.rigidbody2D.velocity);
		Assert.True(anim.GetBool("Down"));

		down.SendMessage("OnPress", false);
		rocket.picked = true;
		rocket.gameObject.SendMessage("FixedUpdate");
		// While something is carried, vertical speed drops to 0 and the Up and Down animations are
		// cleared.
		Assert.Equal(new Vector2(3, 0), rocket.rigidbody2D.velocity);
		Assert.False(anim.GetBool("Upper") || anim.GetBool("Down"));
		Assert.True(anim.GetBool("pick"));
	}

	[Fact]
	public void Grabbing () {
		RocketHandler rocket = Rocket();
		// With picking false, PickDown only lowers the picker. Once picking is true, each PickDown
		// toggles picked.
		rocket.PickDown();
		Assert.True(Anim(rocket).GetBool("PickerDown"));
		Assert.False(rocket.picked);
		rocket.picking = true;
		rocket.PickDown();
		Assert.True(rocket.picked);
		rocket.PickDown();
		Assert.False(rocket.picked);
	}

	[Fact]
	public void RescuingPeople () {
		RocketHandler rocket = Rocket();
		Picker().transform.position = new Vector3(2, 5, 0);
		GameObject person = Person();
		Enter(person, Picker());
		rocket.PickDown();
		person.SendMessage("Update");
		// The carried person sits one unit under the picker at (2, 5), and gravity is switched
		// off.
		Assert.Equal(new Vector3(2, 4, 0), person.transform.position);
		Rigidbody2D body = (Rigidbody2D)person.GetComponent(typeof(Rigidbody2D));
		Assert.Equal(0, body.gravityScale);

		rocket.PickDown();
		person.SendMessage("Update");
		Assert.Equal(1, body.gravityScale);
		// Releasing restores gravity, and landing on the safety base counts one person.
		Enter(person, Obj("saftybase"));
		Assert.Equal("1", Text(rocket.PosScrObj));

		GameObject free = Person();
		// A building does not harm a person who is not carried. A soldier kills them, leaving
		// three blood objects and lowering the count to 0; a bomb lowers it to -1.
		Enter(free, Obj("buildings"));
		Assert.True(free != null);
		Enter(free, Obj("soilder"));
		Assert.True(free == null);
		Assert.Equal(3, Count("blood"));
		Assert.Equal("0", Text(rocket.PosScrObj));
		GameObject bombed = Person();
		Enter(bombed, Obj("Bomb"));
		Assert.True(bombed == null);
		Assert.Equal("-1", Text(rocket.PosScrObj));
	}

	[Fact]
	public void Aliens () {
		RocketHandler rocket = Rocket();
		GameObject alien = Alien();
		Enter(alien, Picker());
		rocket.PickDown();
		alien.SendMessage("Update");
		// A grabbed alien is parented to the picker. Once released it loses the parent and its
		// collider becomes a trigger.
		Assert.Same(Picker().transform, alien.transform.parent);
		rocket.PickDown();
		alien.SendMessage("Update");
		Assert.Null(alien.transform.parent);
		Assert.True(alien.collider2D.isTrigger);
		Enter(alien, Obj("buildings"));
		Assert.True(alien == null);
		Assert.Equal(2, Count("blood"));
		// An alien killed by a building raises the people count by one and leaves two blood
		// objects.
		Assert.Equal("1", Text(rocket.PosScrObj));
	}

	[Fact]
	public void Bombs () {
		// Sound must be on for the siren to play.
		PlayerPrefs.SetInt("vol", 1);
		RocketHandler rocket = Rocket();
		GameObject go = Bomb();
		CylinderBomb bomb = (CylinderBomb)go.GetComponent(typeof(CylinderBomb));
		Assert.True(bomb.audio.isPlaying && bomb.audio.loop);
		Assert.Same(bomb.alienShipSiren, bomb.audio.clip);
		Assert.False(bomb.Contactor.active);

		Enter(go, Obj("soilder"));
		Assert.True(bomb.Contactor.active);
		Assert.Same(bomb.alienblastsound, bomb.audio.clip);
		Assert.Equal(2, Count("blood"));
		GameObject alien = Alien(), person = Person();
		// The Contactor kills the alien (+1) and the person (-1), so the score goes 1 then back to
		// 0.
		Enter(bomb.Contactor, alien);
		Assert.Equal(1, rocket.PosScr);
		Enter(bomb.Contactor, person);
		Assert.Equal(0, rocket.PosScr);
		Assert.True(alien == null && person == null);
		// The bomb object lasts more than 0.4 s and less than 0.6 s after its blast.
		Time.Advance(0.4f);
		Assert.True(go != null);
		Time.Advance(0.2f);
		Assert.True(go == null);
	}

	[Fact]
	public void Coins () {
		RocketHandler rocket = Rocket();
		GameObject coin = Obj("coin");
		coin.AddComponent<Points>();
		Enter(coin, rocket.gameObject);
		// One coin is worth 100.
		Assert.Equal("100", Text(rocket.CoinScore));
		Assert.True(coin == null);
	}

	[Fact]
	public void Crash () {
		PlayerPrefs.SetInt("vol", 1);
		RocketHandler rocket = Rocket();
		rocket.Blastsound = new AudioClip();
		rocket.addCoin();
		GameObject contacts = Contacts(rocket);
		// Crashing into a building makes two sparks, plays the blast clip, marks the rocket as
		// breaking and shows the end screen. The total shows the 100 from the one coin.
		Enter(contacts, Obj("buildings"));
		Assert.Equal(2, Count("spark"));
		Assert.Same(rocket.Blastsound, rocket.audio.clip);
		Assert.True(rocket.Breaking && rocket.EndUI.active);
		Assert.Equal("100", Text(rocket.totalSCR));
		// The Break animation flag is set by the following FixedUpdate, not by the crash itself.
		rocket.gameObject.SendMessage("FixedUpdate");
		Assert.True(Anim(rocket).GetBool("Break"));

		GameObject person = Person(), alien = Alien();
		Enter(contacts, person);
		Enter(contacts, alien);
		Assert.True(person == null && alien == null);
	}

	[Fact]
	public void ReachingHome () {
		RocketHandler rocket = Rocket();
		rocket.moving = true;
		rocket.addCoin();
		rocket.addPosScore();
		PlayerPrefs.SetInt("level", 2);
		GameObject home = Obj("home");
		ReachHome reach = home.AddComponent<ReachHome>();
		reach.ScoreSave = "hs2";
		reach.thisLevel = 2;
		reach.levelOpen = 3;
		Enter(home, rocket.gameObject);
		Assert.True(rocket.EndUI.active);
		Assert.False(rocket.moving);
		// One coin (100) plus one person gives 300, so a person is worth 200. Reaching home saves
		// the total under ScoreSave and raises the saved level to levelOpen.
		Assert.Equal("300", Text(rocket.totalSCR));
		Assert.Equal(300, PlayerPrefs.GetInt("hs2"));
		Assert.Equal(3, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void BackAndReplay () {
		RocketHandler rocket = Rocket();
		rocket.lvlName = "lvl4";
		rocket.BackBUttonPressed();
		Assert.Equal("lvl4", Application.loadedLevelName);

		GameObject go = Obj("replay");
		go.AddComponent<replay>();
		// With no key down, Update leaves the level alone.
		go.SendMessage("Update");
		Assert.Equal("lvl4", Application.loadedLevelName);
		Input.PressKey(KeyCode.Escape);
		go.SendMessage("Update");
		Assert.Equal("main", Application.loadedLevelName);
	}

	static GameObject Cloud (string name) {
		// Obj's argument is the tag the scripts search for, so the name is set separately.
		GameObject go = Obj("clowd");
		go.name = name;
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<clowdMove>().MoveSpeed = 0.5f;
		return go;
	}

	[Fact]
	public void Clouds () {
		GameObject go = Obj("thrower");
		ClowdsThrower thrower = go.AddComponent<ClowdsThrower>();
		thrower.clowds1 = Cloud("clowds1");
		thrower.clowds2 = Cloud("clowds2");
		thrower.InitPoint = Obj("init").transform;
		thrower.InitPoint.position = new Vector3(-10, 3, 0);
		GameObject exit = Obj("exit");
		exit.AddComponent<clowdsExit>().Clowds = go;
		// Each seed is drawn once here and then reset, so the thrower draws the same value. Draws
		// of 4 or 5 copy clowds1, and 1 to 3 copy clowds2. The last object with the tag is the
		// newest copy, placed at InitPoint.
		for (int seed = 0; seed < 20; seed++) {
			UnityEngine.Random.seed = seed;
			int drawn = UnityEngine.Random.Range(1, 6);
			UnityEngine.Random.seed = seed;
			Enter(exit, thrower.clowds2);
			GameObject[] clouds = GameObject.FindGameObjectsWithTag("clowd");
			GameObject made = clouds[clouds.Length - 1];
			Assert.Equal(drawn >= 4 ? "clowds1" : "clowds2", made.name);
			Assert.Equal(thrower.InitPoint.position, made.transform.position);
		}

		GameObject cloud = thrower.clowds1;
		cloud.SendMessage("FixedUpdate");
		cloud.SendMessage("FixedUpdate");
		// Two steps with MoveSpeed 0.5 give a horizontal speed of 1.
		Assert.Equal(new Vector2(1, 0), ((Rigidbody2D)cloud.GetComponent(typeof(Rigidbody2D))).velocity);
		Enter(cloud, Obj("exitclowd"));
		// After leaving through the exit, the cloud lasts more than 0.2 s and less than 0.4 s.
		Time.Advance(0.2f);
		Assert.True(cloud != null);
		Time.Advance(0.2f);
		Assert.True(cloud == null);
	}

	[Fact]
	public void RobotGlassAndDeath () {
		GameObject go = Obj("robot");
		Animator anim = go.AddComponent<Animator>();
		Robot robot = go.AddComponent<Robot>();
		robot.glass = Obj("glass");
		robot.BreakingGlass = Obj("breaking");
		robot.BreakingGlass.active = false;
		go.SendMessage("Start");
		GameObject glass = Obj("glass trigger"), death = Obj("death trigger");
		glass.AddComponent<GlassBreak>().Robo = go;
		death.AddComponent<Robodead>().Robo = go;

		// The rocket hitting the glass trigger hides the glass and shows the breaking glass.
		Enter(glass, Obj("rocket"));
		Assert.False(robot.glass.active);
		Assert.True(robot.BreakingGlass.active);
		Enter(death, Obj("rocket"));
		Assert.True(anim.GetBool("RoboDead"));
	}

	[Fact]
	public void Tower () {
		foreach (string tag in new[] { "rocket", "rocketbg" }) {
			GameObject go = Obj("tower");
			tower tower = go.AddComponent<tower>();
			Rigidbody2D[] pieces = new Rigidbody2D[8];
			for (int i = 0; i < 8; i++) {
				pieces[i] = Obj("piece").AddComponent<Rigidbody2D>();
				pieces[i].isKinematic = true;
				typeof(tower).GetField("tow" + (i + 1)).SetValue(tower, pieces[i]);
			}
			// A soldier leaves the pieces fixed; either rocket tag releases all eight.
			Enter(go, Obj("soilder"));
			Assert.All(pieces, p => Assert.True(p.isKinematic));
			Enter(go, Obj(tag));
			Assert.All(pieces, p => Assert.False(p.isKinematic));
		}
	}

	[Fact]
	public void Effects () {
		PlayerPrefs.SetInt("vol", 1);
		AudioSource siren = (AudioSource)Ufo().GetComponent(typeof(AudioSource));
		Assert.True(siren.isPlaying && siren.loop);
		// The UFO siren loops at volume 0.7. A spark removes itself between 0.9 and 1.1 s after
		// Start.
		Assert.Equal(0.7f, siren.volume);

		GameObject spark = Obj("spark");
		spark.AddComponent<SparkS>();
		spark.SendMessage("Start");
		Time.Advance(0.9f);
		Assert.True(spark != null);
		Time.Advance(0.2f);
		Assert.True(spark == null);
	}

	[Fact]
	public void Holding () {
		Rocket();
		GameObject person = Person(), hand = Obj("hand");
		hand.transform.parent = person.transform;
		GameObject go = Obj("hold");
		hold holder = go.AddComponent<hold>();
		go.SendMessage("Start");
		holder.PickedObj = hand;

		// PickedObj is the hand, but its parent, the person, is what gets hung on the picker and
		// later freed as a trigger.
		holder.collideTrue(true);
		Assert.Same(Picker().transform, person.transform.parent);
		holder.collideTrue(false);
		Assert.Null(person.transform.parent);
		Assert.True(person.collider2D.isTrigger);
	}
}
