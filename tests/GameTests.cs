/*
 * Drives the example game through Game.Start and Game.Do, the same commands the console takes, and
 * checks state through Host, PlayerPrefs, Time and FindObjectOfType. Game.Start resets timeScale,
 * quit and the sound list. PlayerPrefs and the fixed-seed Random are static and carry over between
 * tests, so tests that read scores set them first. Time advances only through commands: each wait
 * is Math.Round(seconds * 60) frames, and each tap or drag is two frames.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test loads the example's scenes and drives them with the example's commands.
public class GameTests {

	static void Start(int level, params string[] commands) {
		Game.Start(level);
		Do(commands);
	}

	static void Do(params string[] commands) {
		foreach (string command in commands)
			Assert.Null(Game.Do(command));
	}

	static T Find<T>() where T : UnityEngine.Object {
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	static float Offset(string name) {
		return GameObject.Find(name).GetComponent<Renderer>().material.mainTextureOffset.x;
	}

	static List<GameObject> Named(string name) {
		// Only active objects count, so deactivated pool biscuits and prefabs, which are out of
		// the scene, are left out.
		return Host.scene.Where(g => g.name == name && g.activeInHierarchy).ToList();
	}

	static void SetScores(float a, float b, float c) {
		PlayerPrefs.SetFloat("highscoreA", a);
		PlayerPrefs.SetFloat("highscoreB", b);
		PlayerPrefs.SetFloat("highscoreC", c);
	}

	[Fact]
	public void SplashOpensTheMenuAfterFourSeconds() {
		// 3.9 s is 234 frames and the further 0.2 s another 12, so the switch to the menu, index
		// 4, lands between 3.9 and 4.1 s.
		Start(0, "wait 3.9");
		Assert.Equal(0, Application.loadedLevel);
		Do("wait 0.2");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void MenuPlayBarksThenLoadsTheLoadingScreen() {
		Game.Start(4);
		// timeScale is set after Start so the test shows that Play itself puts timeScale back to
		// 1.
		Time.timeScale = 0;
		Do("click menuScreen.Play", "wait 1.4");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("bark", Host.sounds);
		// At 1.4 s the menu is still loaded; by 1.6 s the loading screen, index 3, is.
		Assert.Equal(4, Application.loadedLevel);
		Do("wait 0.2");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Theory]
	[InlineData(4, "menuScreen.onHighscore", 5)]
	[InlineData(4, "menuScreen.onAbout", 6)]
	[InlineData(1, "mainmenu.Play", 2)]
	[InlineData(1, "mainmenu.onAbout", 6)]
	[InlineData(5, "hscoreCanvas.backToMain", 1)]
	[InlineData(2, "pause_menu.mainMenu", 4)]
	[InlineData(6, "about_script.backToMain", 1)]
	[InlineData(6, "about_script.specialThanks", 7)]
	[InlineData(7, "about_script.backToMain", 1)]
	public void ButtonOpensItsScreen(int level, string button, int opens) {
		Start(level, "click " + button);
		Assert.Equal(opens, Application.loadedLevel);
	}

	[Theory]
	[InlineData(4, "menuScreen.Exit")]
	[InlineData(1, "mainmenu.Exit")]
	[InlineData(2, "pause_menu.Quit")]
	public void ExitQuits(int level, string button) {
		Start(level, "click " + button);
		Assert.True(Host.quit);
	}

	[Fact]
	public void LoadingSwitchesOnlyOnceItsProgressReachesNineTenths() {
		Game.Start(3);
		Time.timeScale = 0;
		// After 63 frames the loading screen is still up; three frames later the run, index 2, has
		// loaded.
		Do("wait 1.05");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(3, Application.loadedLevel);
		Do("wait 0.05");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void RunScoresAndScrollsAndTheCloudGoesAfter300Seconds() {
		// PlayerPrefs outlives each test, so the best scores are zeroed to make best match the
		// run's score.
		SetScores(0, 0, 0);
		Start(2, "wait 1");
		var before = new[] { "sky", "curb", "road", "hills", "buildings", "background" }.ToDictionary(n => n, Offset);
		float cloud = GameObject.Find("cloud").transform.position.x;
		// With the first second, this makes 10.15 s at pointsPerSecond 10, which shows 101 and
		// passes the 100 that plays hundred.
		Do("wait 9.15");
		Assert.Equal("101", GameObject.Find("score").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal("101", GameObject.Find("best").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Contains("hundred", Host.sounds);
		Assert.All(before, b => Assert.True(Offset(b.Key) > b.Value, b.Key));
		Assert.True(GameObject.Find("cloud").transform.position.x > cloud);
		// Total time is 299.15 s here and 300.15 s after the next wait, on either side of 300 s.
		Do("wait 289");
		Assert.NotNull(GameObject.Find("cloud"));
		Do("wait 1");
		Assert.Null(GameObject.Find("cloud"));
	}

	[Fact]
	public void CarsComeFasterBringBiscuitsAndGoAtMinus200() {
		Start(2, "wait 0.1");
		Transform cars = Find<CarScroller>().transform;
		GameObject first = cars.GetChild(0).gameObject;
		Assert.Equal(1, cars.childCount);
		// The first car spawns at x 60 and has moved left within 0.1 s.
		Assert.InRange(first.transform.position.x, 57, 59);
		// Biscuit positions are taken relative to the car, rounded to whole units and sorted; they
		// sit 2 apart, as distanceBetweenBiscuits sets.
		Assert.Equal(new double[] { -2, 0, 2, 4, 6 }, Named("biscuit(Clone)").Select(b => System.Math.Round(b.transform.position.x - first.transform.position.x)).Order());
		Do("wait 13");
		Assert.True(Find<CarScroller>().carSpeed > 21);
		Assert.True(cars.childCount > 1);
		// The first car has left the scene by now.
		Assert.DoesNotContain(first, Host.scene);
		Assert.Equal(15, Named("biscuit(Clone)").Count);
	}

	[Fact]
	public void SignsComeEveryTwoSecondsAndGoAtMinus100() {
		Start(2, "wait 0.05");
		Transform signs = Find<roadSigns>().transform;
		GameObject first = signs.GetChild(0).gameObject;
		Do("wait 2");
		// At 2.05 s a second sign has come, and the first has crossed x 0.
		Assert.Equal(2, signs.childCount);
		Assert.True(first.transform.position.x < 0);
		Do("wait 5");
		Assert.DoesNotContain(first, Host.scene);
	}

	[Fact]
	public void PlayerJumpsOnceMoreInTheAirAndLandsOnGroundOrCarTop() {
		Start(2, "wait 0.1", "tap");
		Rigidbody2D body = Find<playerScript>().GetComponent<Rigidbody2D>();
		Animator animator = Find<playerScript>().GetComponent<Animator>();
		// A tap from the ground gives a velocity.y of exactly 0.7 and sets jumping.
		Assert.Equal(0.7f, body.velocity.y);
		Assert.True(animator.GetBool("jumping"));
		Do("hit car");
		Assert.Contains("carTop", Host.sounds);
		Assert.False(animator.GetBool("jumping"));
		// landing takes back the unused extra push
		Do("leave car", "tap");
		Assert.Equal(0.7f, body.velocity.y);
		Do("hit ground", "tap", "tap", "tap");
		// This is compared to four decimals because the velocity is a sum of floats.
		Assert.Equal(2.2f, body.velocity.y, 4);
		Assert.Equal(3, Host.sounds.Count(s => s == "bark"));
	}

	[Fact]
	public void PlayerSlidesAndTrailsDustWhileGrounded() {
		Start(2, "wait 0.5", "key c", "wait 0.05");
		BoxCollider2D box = Find<playerScript>().GetComponent<BoxCollider2D>();
		// Within 0.05 s of pressing c, the box shrinks to height 1.45 and slide is set.
		Assert.Equal(1.45f, box.size.y);
		Assert.True(Find<playerScript>().GetComponent<Animator>().GetBool("slide"));
		Do("wait 0.35");
		// After a further 0.35 s the box is back to its scene size and offset.
		Assert.Equal(5f, box.size.y);
		Assert.Equal(-0.4045365f, box.offset.x);
		Assert.Equal(18, Named("dust(Clone)").Count);
		// a new slide soon after lasts its own 0.35 s
		Do("key c", "wait 0.3");
		Assert.Equal(1.45f, box.size.y);
		Do("tap", "wait 0.3");
		// No active dust remains 0.3 s after the tap.
		Assert.Empty(Named("dust(Clone)"));
	}

	[Fact]
	public void BiscuitGivesTenPointsToRockyAloneAndGoesBackToThePool() {
		Start(2, "wait 0.1");
		ScoreManager score = Find<ScoreManager>();
		BiscuitPooler pool = Find<BiscuitPooler>();
		GameObject biscuit = Named("biscuit(Clone)")[0];
		float before = score.score;
		// The ground's collider is not Rocky's, so it must give no points.
		biscuit.SendMessage("OnTriggerEnter2D", GameObject.Find("ground").AddComponent<BoxCollider2D>());
		Assert.Equal(before, score.score);
		Do("touch biscuit");
		// The biscuit gives 10, with up to 0.2 allowed for points that time adds during the
		// command's frame.
		Assert.InRange(score.score - before, 10, 10.2f);
		Assert.Contains("diamondCollect", Host.sounds);
		Assert.False(biscuit.activeInHierarchy);
		// The pool hands the collected, now inactive biscuit out again.
		Assert.Same(biscuit, pool.GetPooledObject());
		List<GameObject> all = Host.scene.Where(g => g.name == "biscuit(Clone)").ToList();
		all.ForEach(b => b.SetActive(true));
		// With every clone active, the pool has to give an object outside that list.
		Assert.DoesNotContain(pool.GetPooledObject(), all);
	}

	[Fact]
	public void CarHornSoundsWhenRockyEntersIt() {
		Start(2, "wait 0.1", "touch carHorn");
		Assert.Contains("carHorn", Host.sounds);
	}

	[Fact]
	public void CrashSwapsInTheRagdollOnceStopsTheRunAndRestartsIt() {
		Start(2, "wait 1");
		float score = Find<ScoreManager>().score, sky = Offset("sky"), road = Offset("road");
		// hit carHit strikes the car body, which is tagged carHit.
		Do("hit carHit", "wait 1");
		Assert.Null(GameObject.Find("Rocky"));
		Assert.Single(Named("rockyRagdoll(Clone)"));
		Assert.Single(Host.sounds, "yelp");
		// Score, sky and road stay as they were at the crash, though a second has passed.
		Assert.Equal(score, Find<ScoreManager>().score);
		Assert.Equal(sky, Offset("sky"));
		Assert.Equal(road, Offset("road"));
		Assert.Equal(0, Find<roadSigns>().signSpeed);
		Do("wait 0.5");
		Assert.NotNull(GameObject.Find("Rocky"));
		// Half a second later the run has restarted with the score back near 0.
		Assert.InRange(Find<ScoreManager>().score, 0, 1);
	}

	[Fact]
	public void HighScoreScreenShowsTheBestScoresAsWholeNumbers() {
		// the run passes B then A, and the old best moves down to B
		SetScores(30, 0, 0);
		// A 5 s run scores 50 at 10 points a second before the high score screen, index 5, loads.
		Start(2, "wait 5");
		Start(5, "wait 0.02");
		Assert.Equal(new[] { "50", "30", "0" }, new[] { "A", "B", "C" }.Select(n => GameObject.Find("highscore" + n).GetComponent<UnityEngine.UI.Text>().text));
	}

	[Theory]
	[InlineData(25, 40, 30, 25)]
	[InlineData(35, 40, 35, 30)]
	[InlineData(45, 45, 40, 30)]
	[InlineData(30, 40, 30, 20)]
	public void ScoreTakesItsPlaceInTheTable(float score, float a, float b, float c) {
		// Each row gives a score against a table of 40, 30, 20 and the table expected after it.
		SetScores(40, 30, 20);
		Start(2, "wait 0.02");
		Find<ScoreManager>().arrangePoints(score);
		Assert.Equal(new[] { a, b, c }, new[] { "A", "B", "C" }.Select(n => PlayerPrefs.GetFloat("highscore" + n)));
	}

	[Fact]
	public void ShareHandsTheScreenshotToTheShareSheet() {
		// This is the same path ShareScreenshot builds, deleted first so the check below sees a
		// newly written file.
		string path = Application.persistentDataPath + "/screenshot.png";
		File.Delete(path);
		var output = new StringWriter();
		TextWriter console = System.Console.Out;
		// The share sheet line is printed to standard output, so it is captured here and put back
		// before the asserts.
		System.Console.SetOut(output);
		Start(5, "click hscoreCanvas.share_score", "wait 0.05");
		System.Console.SetOut(console);
		Assert.True(File.Exists(path));
		Assert.Contains("action android.intent.action.SEND, type image/png, stream file://" + path, output.ToString());
	}

	[Fact]
	public void PauseStopsTimeInputAndDustUntilResumed() {
		Start(2, "wait 0.5", "key escape");
		GameObject dust = Named("dust(Clone)")[0];
		float x = dust.transform.position.x;
		// While paused, a tap gives no jump and the dust does not move.
		Do("tap", "wait 0.5");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("PauseMenu"));
		Assert.Equal(0, Find<playerScript>().GetComponent<Rigidbody2D>().velocity.y);
		Assert.Equal(x, dust.transform.position.x);
		Do("key escape");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("PauseMenu"));
		// The pause button and Resume toggle timeScale just as Escape does.
		Do("click pause_menu.onPause");
		Assert.Equal(0, Time.timeScale);
		Do("click pause_menu.Resume");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DragLongerThan100PixelsReadsAsASwipeForOneFrame() {
		// drag 100 201 is 101 pixels upward, over the threshold.
		Start(2, "wait 0.1", "drag 100 201");
		Assert.True(SwipeManager.Instance.isSwipingDirection(SwipeDirection.Up));
		// One frame later the swipe no longer reads.
		Do("wait 0.02");
		Assert.True(SwipeManager.Instance.isSwipingDirection(SwipeDirection.None));
		Do("drag 201 100");
		Assert.True(SwipeManager.Instance.isSwipingDirection(SwipeDirection.Down));
		Do("drag 100 200");
		// Exactly 100 pixels is not enough for a swipe.
		Assert.True(SwipeManager.Instance.isSwipingDirection(SwipeDirection.None));
	}
}
