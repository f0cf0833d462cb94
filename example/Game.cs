// Does Unity's part for the scripts in src/: the build list, each scene's objects with the values a scene
// would give them, frames at 60 a second, and typed commands for input, contacts and button clicks.

using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Game {

	public static void Main() {
		Start(0);
		string line;
		// quit is checked before each read, so once a command quits the game no later input line
		// is read; a null from ReadLine, at the end of input, also ends the loop.
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			string output = Do(line);
			if (output != null)
				Console.WriteLine(output);
		}
		// quit is printed only when a script ended the game, not when input simply ran out.
		if (Host.quit)
			Console.WriteLine("quit");
	}

	// a new run of the game at the given build index
	public static void Start(int level) {
		// The order fixes the build indices that Load, Application.LoadLevel and the tests use:
		// splash 0, mainmenu 1, testRun 2, loading 3, menu 4, highscores 5, about 6, specialThanks
		// 7. Each lambda builds its scene's objects when that index is loaded.
		Host.SetBuildList(
			("splash", () => Make("fishLogo").AddComponent<fishLogo>()),
			("mainmenu", () => Make("mainmenu").AddComponent<mainmenu>()),
			("testRun", TestRun),
			("loading", () => Make("loadingScreen").AddComponent<loadingScreen>().scene = "testRun"),
			("menu", () => Make("menuScreen").AddComponent<menuScreen>().bark = Sound("bark")),
			("highscores", HighScores),
			("about", () => Make("about").AddComponent<about_script>()),
			("specialThanks", () => Make("specialThanks").AddComponent<about_script>()));
		// Clears state that a previous run can leave behind, such as timeScale 0 from the pause
		// menu, a quit from an exit button and unread sounds. PlayerPrefs is not reset, so saved
		// scores carry over.
		Time.timeScale = 1;
		Host.quit = false;
		Host.sounds.Clear();
		Host.Load(level);
	}

	// Runs one command; returns what it prints, or null.
	public static string Do(string line) {
		// Extra spaces are dropped. An empty line gives no words, so FirstOrDefault yields null
		// and the line falls to the unknown-command case. A missing argument, as in a bare wait,
		// throws on w[1] and comes back as an error line.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			GameObject target = null;
			string message = null;
			object argument = null;
			switch (w.FirstOrDefault()) {
			case "wait":
				// Runs Math.Round(seconds * 60) frames: wait 0.05 is 3 frames and wait 1 is 60.
				Host.Run(Number(w[1]));
				return null;
			case "tap":
				return Press(240, 240);
			case "drag":
				return Press(Number(w[1]), Number(w[2]));
			case "key":
				// Key only queues the key. The Frame below runs with no event, since target stays
				// null, and it is the frame on which the key reads as pressed.
				Host.Key(w[1]);
				break;
			case "click":
				// click menuScreen.Play finds the first active object with a component whose type
				// is named menuScreen and sends it Play. Text with no dot throws on [1] and is
				// reported as an error.
				target = With(w[1].Split('.')[0]);
				message = w[1].Split('.')[1];
				break;
			case "hit":
			case "leave":
				// hit car sends Rocky a collision whose other object is the first active one
				// tagged car. hit and leave differ only in the message name.
				target = Rocky();
				message = w[0] == "hit" ? "OnCollisionEnter2D" : "OnCollisionExit2D";
				argument = new Collision2D(Tagged(w[1]));
				break;
			case "touch":
				target = With(w[1]);
				message = "OnTriggerEnter2D";
				// The trigger's other collider is always Rocky's, so touch carHorn stands for
				// Rocky entering the horn's area.
				argument = Rocky().GetComponent<BoxCollider2D>();
				break;
			case "show":
				return Show();
			default:
				return "unknown command: " + line;
			}
			// Frame invokes the event after the physics steps and before Update. The
			// null-conditional call makes this a plain frame for key.
			Host.Frame(() => target?.SendMessage(message, argument));
			return null;
		} catch (Exception e) {
			// Any exception, including a bad number from Number, becomes output, so the command
			// loop keeps going.
			return "error: " + e.Message;
		}
	}

	static float Number(string text) {
		// InvariantCulture makes 0.05 parse the same under any machine locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// mouse button 0 down at screen height y1 on one frame, up at y2 on the next
	static string Press(float y1, float y2) {
		// Down and up fall on separate frames, so a tap costs two frames of game time. x stays at
		// 400 and only the height changes, so tap moves 0 pixels and drag 100 201 moves 101.
		Host.Mouse(true, new Vector3(400, y1, 0));
		Host.Frame();
		Host.Mouse(false, new Vector3(400, y2, 0));
		Host.Frame();
		return null;
	}

	static GameObject Rocky() {
		return Tagged("Rocky");
	}

	static GameObject Tagged(string tag) {
		// Returns the first match in creation order. It throws instead of returning null, so Do
		// prints the reason.
		return Host.scene.Find(g => g.activeInHierarchy && g.tag == tag) ?? throw new ArgumentException("no active object tagged " + tag);
	}

	static GameObject With(string component) {
		// The lookup goes by the component type's simple name, since GetComponent(string) compares
		// GetType().Name.
		return Host.scene.Find(g => g.activeInHierarchy && g.GetComponent(component) != null) ?? throw new ArgumentException("no active " + component);
	}

	static string Show() {
		var s = new StringBuilder("level " + Application.loadedLevel + ", timeScale " + Time.timeScale);
		foreach (GameObject g in Host.scene.Where(g => g.activeInHierarchy)) {
			// x is printed with up to two decimals, as -20 or 57.83.
			s.Append("\n" + g.name + " x " + g.transform.position.x.ToString("0.##"));
			if (g.GetComponent<Text>() is Text t)
				s.Append(", text " + t.text);
			if (g.GetComponent<Renderer>() is Renderer r)
				s.Append(", offset " + r.material.mainTextureOffset.x.ToString("0.###"));
			if (g.GetComponent<Animator>() is Animator a)
				s.Append(", jumping " + a.GetBool("jumping") + ", slide " + a.GetBool("slide"));
			if (g.GetComponent<Rigidbody2D>() is Rigidbody2D b)
				s.Append(", velocity (" + b.velocity.x + ", " + b.velocity.y + ")");
			if (g.GetComponent<SwipeManager>() is SwipeManager m)
				s.Append(", direction " + m.Direction);
		}
		// Repeats are counted in order of first play: bark, bark, carTop prints as bark x2,
		// carTop. Clearing afterwards means each show reports only the sounds since the last show
		// or since Start.
		s.Append("\nsounds: " + string.Join(", ", Host.sounds.GroupBy(n => n).Select(n => n.Count() == 1 ? n.Key : n.Key + " x" + n.Count())));
		Host.sounds.Clear();
		return s.ToString();
	}

	static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged") {
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// The parent is set after the position, and the parent setter keeps world position, so x and y
	/// are world coordinates. For example, dustEmitter at -22 under Rocky at -20 sits 2 to its
	/// left.
	/// </summary>
	static GameObject Child(GameObject parent, string name, float x, float y, string tag = "Untagged") {
		GameObject g = Make(name, x, y, tag);
		g.transform.parent = parent.transform;
		return g;
	}

	static AudioSource Sound(string name) {
		return Make(name).AddComponent<AudioSource>();
	}

	static Text Label(string name) {
		return Make(name).AddComponent<Text>();
	}

	static T Scroll<T>(string name) where T : Component, new() {
		GameObject g = Make(name);
		// The Renderer carries the material whose mainTextureOffset the scrolling script moves and
		// Show prints.
		g.AddComponent<Renderer>();
		return g.AddComponent<T>();
	}

	static void HighScores() {
		scoreLoader loader = Make("scoreLoader").AddComponent<scoreLoader>();
		loader.A = Label("highscoreA");
		loader.B = Label("highscoreB");
		loader.C = Label("highscoreC");
		Make("hscoreCanvas").AddComponent<hscoreCanvas>().buttonShare = Make("shareButton").AddComponent<Image>();
		Make("shareScreenshot").AddComponent<ShareScreenshot>();
	}

	static void TestRun() {
		GameObject rocky = Make("Rocky", -20, 0, "Rocky");
		playerScript player = rocky.AddComponent<playerScript>();
		rocky.AddComponent<Animator>();
		rocky.AddComponent<Rigidbody2D>();
		BoxCollider2D box = rocky.AddComponent<BoxCollider2D>();
		// The tests check that a slide returns the box to exactly this size and offset.
		box.size = new Vector2(3.17961f, 5f);
		box.offset = new Vector2(-0.4045365f, 0f);
		player.particle_emitter_position = Child(rocky, "dustEmitter", -22, -2.5f);
		GameObject dust = Make("dust");
		dust.AddComponent<dust_item>().dust_speed = 0.05f;
		// Prefab takes the object out of the scene, so its scripts never run; only the copies that
		// Instantiate makes do.
		player.dust_item = Host.Prefab(dust);
		player.bark = Sound("bark");
		player.carTop = Sound("carTop");
		Make("ground", 0, -3, "ground");

		GameObject ragdoll = Make("rockyRagdoll");
		ragdoll.AddComponent<Rigidbody2D>();
		levelManager level = Make("levelManager").AddComponent<levelManager>();
		level.rocky = rocky;
		level.rockRB = Host.Prefab(ragdoll);
		level.yelp = Sound("yelp");

		ScoreManager score = Make("ScoreManager").AddComponent<ScoreManager>();
		score.curerntPoints = Label("score");
		score.highscore = Label("best");
		score.diamondCollect = Sound("diamondCollect");
		score.hundred = Sound("hundred");
		score.pointsPerSecond = 10;

		GameObject car = Make("car");
		// The tags split the car: hit car lands on carTop, and hit carHit strikes carBody.
		Child(car, "carTop", 0, 1.5f, "car");
		Child(car, "carBody", 0, 0, "carHit");
		GameObject horn = Child(car, "carHorn", -8, 0);
		// One AudioSource feeds both scripts. Instantiate maps references inside the prefab to the
		// clone's own parts, so each spawned car plays its own horn.
		AudioSource hornSound = horn.AddComponent<AudioSource>();
		horn.AddComponent<carHorn>().hornX = hornSound;
		car.AddComponent<carMovement>().cHorn = hornSound;
		CarScroller cars = Make("CarScroller").AddComponent<CarScroller>();
		cars.carCollection = new[] { Host.Prefab(car) };
		cars.carSpawnPoint = Make("carSpawnPoint", 60, -1.5f).transform;

		GameObject biscuitPrefab = Make("biscuit");
		biscuitPrefab.AddComponent<biscuit>();
		BiscuitPooler pool = Make("BiscuitPooler").AddComponent<BiscuitPooler>();
		pool.pooledObject = Host.Prefab(biscuitPrefab);
		pool.pooledAmount = 10;
		biscuitGenerator generator = Make("biscuitGenerator").AddComponent<biscuitGenerator>();
		generator.biscuitPool = pool;
		generator.distanceBetweenBiscuits = 2;

		roadSigns signs = Make("roadSigns").AddComponent<roadSigns>();
		signs.signCollection = new[] { Host.Prefab(Make("sign")) };
		signs.signSpawnPoint = Make("signSpawnPoint", 40, 2).transform;
		signs.signSpeed = 20;

		// sky is the only scroller given a speed here; the others keep their scripts' defaults.
		Scroll<skyChanger>("sky").speed = 0.05f;
		Scroll<sky_scroll>("curb");
		Scroll<road_scroll>("road");
		Scroll<bgHill_Scroll>("hills");
		Scroll<building_scroll>("buildings");
		Scroll<bg_scroll>("background");

		GameObject pause = Make("pauseCanvas");
		pause.AddComponent<pause_menu>();
		Child(pause, "PauseMenu", 0, 0);
		Make("SwipeManager").AddComponent<SwipeManager>();
		Make("cloud", -30, 8).AddComponent<RRR>().speed = 1;
	}
}
