using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Random = UnityEngine.Random;

// Engine state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the scene that the example builds, frame by frame, through the engine stand-in.
/// </summary>
public class GameTests {

	/// <summary>
	/// Empty PlayerPrefs and a fresh load of the scene, then its first frame. Seed 3 starts with
	/// glassThree.
	/// </summary>
	static PlayerControll Load () {
		// PlayerPrefs is a static dictionary that outlives scene loads, so scores and flags from
		// an earlier test would leak in without this.
		PlayerPrefs.DeleteAll ();
		Random.InitState (3);
		GameScene.Register ();
		// Outside a frame the load is carried out at once; the Step after it runs the Start of
		// every new script.
		SceneManager.LoadScene (0);
		Engine.Step ();
		return Player ();
	}

	/// <summary>
	/// Each scene load builds a new Player object, so a reference kept from before the load points
	/// at the destroyed one.
	/// </summary>
	static PlayerControll Player () {
		return GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerControll> ();
	}

	static MonoBehaviour Glass (PlayerControll p) {
		return GameScene.Script (p.player.transform.GetChild (0).gameObject);
	}

	/// <summary>
	/// Matches by script type, so specialForce, which sits at both 9 and 10 in the glass array,
	/// always gives 9.
	/// </summary>
	static int GlassIndex (PlayerControll p) {
		return Array.FindIndex (p.glass, g => GameScene.Script (g).GetType () == Glass (p).GetType ());
	}

	static Touch Drag (float dx) {
		return new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 (dx, 0) };
	}

	static void Frames (int count, params Touch[] touches) {
		for (int i = 0; i < count; i++) {
			Engine.Step (touches);
		}
	}

	/// <summary>
	/// Places the spawner's piece Enemy[enemy] just above the glass's height, at x.
	/// </summary>
	static GameObject Drop (PlayerControll p, int enemy, float x, float y = -2) {
		// The Enemy prefabs are kept out of the scene; the copy joins it. With the glass at y -3
		// and colliders of 1 and 0.5, contact needs a gap under 0.75, so a piece from -2 must fall
		// 0.25: after n frames it has fallen 0.003924 n(n+1)/2, which first passes 0.25 at n = 11.
		return UnityEngine.Object.Instantiate (p.Balls.GetComponent<ballFlow> ().Enemy [enemy], new Vector3 (x, y, 0), Quaternion.identity);
	}

	static string[] Pieces () {
		return UnityEngine.Object.FindObjectsOfType<Rigidbody2D> ().Select (b => b.gameObject.tag).ToArray ();
	}

	/// <summary>
	/// The effect prefab itself is never found by tag, only a copy placed in the scene.
	/// </summary>
	static bool Effect () {
		return GameObject.FindGameObjectWithTag ("effect") != null;
	}

	[Fact]
	public void SceneLoadStartsANewRound () {
		Load ();
		PlayerPrefs.SetInt ("score", 9);
		PlayerPrefs.SetInt ("glass", 4);
		// Stored score 9 and glass 4 let the asserts below show that the new round resets both to
		// 0.
		SceneManager.LoadScene (0);
		Engine.Step ();
		PlayerControll p = Player ();
		Assert.Equal (0, PlayerPrefs.GetInt ("score"));
		Assert.Equal (0, PlayerPrefs.GetInt ("glass"));
		Assert.Equal (1, p.player.transform.childCount);
		Assert.InRange (GlassIndex (p), 0, 7);
		Assert.Equal (-3, Glass (p).transform.position.y);
		Assert.False (p.Balls.activeInHierarchy);
		Assert.True (p.menu.activeInHierarchy);
	}

	[Fact]
	public void FirstDragStartsTheRoundAndMovesThePlayer () {
		PlayerControll p = Load ();
		// The frame with two touches leaves the Player at 0 with the spawner off; only the next
		// one-touch drag of 40 moves it, by 0.2.
		Engine.Step (new Touch { phase = TouchPhase.Began });
		Engine.Step (Drag (40), Drag (40));
		Assert.Equal (0, p.player.transform.position.x);
		Assert.False (p.Balls.activeInHierarchy);

		Engine.Step (Drag (40));
		Assert.Equal (0.2f, p.player.transform.position.x, 4);
		Assert.True (p.Balls.activeInHierarchy);
		Assert.False (p.menu.activeInHierarchy);
	}

	[Fact]
	public void SpawnerDropsBallsCupsAndSpecialsOnTheirTimers () {
		PlayerControll p = Load ();
		Engine.Step (Drag (1));
		// Without the glass no wrong ball ends the round.
		p.player.SetActive (false);
		HashSet<Rigidbody2D> seen = new HashSet<Rigidbody2D> ();
		Dictionary<string, float> first = new Dictionary<string, float> ();
		List<float> cups = new List<float> ();
		// 12600 frames are 252 s, long enough for the ultra special whose first drop is checked at
		// 250 s.
		for (int frame = 1; frame <= 12600; frame++) {
			foreach (Rigidbody2D body in UnityEngine.Object.FindObjectsOfType<Rigidbody2D> ().Where (seen.Add)) {
				first.TryAdd (body.gameObject.tag, frame * 0.02f);
				if (body.gameObject.tag [0] == 'c') {
					cups.Add (frame * 0.02f);
				}
			}
			Engine.Step ();
		}
		Assert.Equal (0.02f, first.Where (kv => kv.Key [0] == 'b').Min (kv => kv.Value), 3);
		Assert.Equal (new [] { "beight", "bfive", "bfour", "bone", "bseven", "bsix", "bthree", "btwo" }, first.Keys.Where (k => k [0] == 'b').OrderBy (k => k));
		Assert.DoesNotContain ("cnine", first.Keys);
		Assert.Equal (10, cups [0], 1);
		Assert.All (cups.Zip (cups.Skip (1), (a, b) => b - a), gap => Assert.InRange (gap, 7.97f, 12.03f));
		Assert.Equal (50, first ["Finish"], 1);
		Assert.Equal (100, first ["specialtwo"], 1);
		Assert.Equal (200, first ["ereaser"], 1);
		Assert.Equal (250, first ["ultra"], 1);
		Assert.Equal (80, first ["ultratwo"], 1);
	}

	[Fact]
	public void BallOfTheGlassColourScores () {
		PlayerControll p = Load ();
		Drop (p, GlassIndex (p), 0);
		Frames (20);
		Assert.Equal (1, PlayerPrefs.GetInt ("score"));
		Assert.True (Effect ());
		Assert.Empty (Pieces ());

		// A ball that touches "Finish" is removed.
		Drop (p, 18, 1.5f);
		// Both copies sit at the same point and each has a body, so they overlap on the very next
		// frame.
		Drop (p, GlassIndex (p), 1.5f);
		Engine.Step ();
		Assert.Equal (new [] { "Finish" }, Pieces ());
	}

	[Fact]
	public void WrongBallEndsTheRoundAndKeepsTheBest () {
		PlayerControll p = Load ();
		int shown = RewardBasedVideoAd.Instance.ShowCount;
		PlayerPrefs.SetInt ("hscore", 2);
		PlayerPrefs.SetInt ("score", 3);
		// Modulo 8 keeps the wrong ball among the plain balls 0 to 7.
		Drop (p, (GlassIndex (p) + 1) % 8, 0);
		Frames (15);
		Assert.Empty (Pieces ());
		Assert.True (Effect ());
		Frames (15);
		Assert.Same (p, Player ());
		// The load comes between 30 and 45 frames after the drop; the stored 3 beats the best of
		// 2.
		Frames (15);
		Assert.NotSame (p, Player ());
		Assert.Equal (3, PlayerPrefs.GetInt ("hscore"));
		Assert.Equal (0, PlayerPrefs.GetInt ("score"));
		// glassThree sets "rew", so the video follows.
		Assert.Equal (shown + 1, RewardBasedVideoAd.Instance.ShowCount);
	}

	[Fact]
	public void EveryGlassLostToAWrongBallIsFollowedByTheVideo () {
		Load ();
		for (int i = 0; i < 9; i++) {
			PlayerControll p = Player ();
			// Enemy index 9 + i is cup i, which the assert expects to turn the glass into glass
			// array index i.
			Drop (p, 9 + i, 0);
			Frames (20);
			Assert.Equal (i, GlassIndex (p));
			int shown = RewardBasedVideoAd.Instance.ShowCount;
			Drop (p, (i + 1) % 8, 0);
			Frames (45);
			// Pairing with i makes a failure show which glass lost the video.
			Assert.Equal ((i, shown + 1), (i, RewardBasedVideoAd.Instance.ShowCount));
		}
	}

	[Fact]
	public void CupsAndSpecialsChangeTheGlass () {
		PlayerControll p = Load ();
		Drop (p, 13, 0);
		Frames (20);
		Assert.IsType<glassFive> (Glass (p));
		Assert.Equal (1, p.player.transform.childCount);
		Assert.True (Effect ());

		// Index 21 is the ultra piece, which the assert expects to give ultraInst.
		Drop (p, 21, 0);
		Frames (20);
		Assert.IsType<ultraInst> (Glass (p));
		Assert.Equal (1, p.player.transform.childCount);
	}

	[Fact]
	public void SpecialContainerScoresUntilItsTimeRunsOut () {
		PlayerControll p = Load ();
		Drop (p, 22, 0);
		Frames (20);
		Assert.IsType<ultraTwo> (Glass (p));
		Drop (p, 0, 0);
		Frames (20);
		Assert.Equal (1, PlayerPrefs.GetInt ("score"));
		Assert.Empty (Pieces ());
		Assert.False (Effect ());

		// After 18 more seconds the special glass is expected still in place, and by 21 s a plain
		// glass is back.
		Frames (900);
		Assert.IsType<ultraTwo> (Glass (p));
		Frames (150);
		Assert.InRange (GlassIndex (p), 0, 7);
		Assert.True (Effect ());
	}

	[Fact]
	public void FloorRemovesWhatIsMissed () {
		PlayerControll p = Load ();
		// The floor at y -5 is 1 high, so a piece is caught once it passes -4.25, about 34 frames
		// after a drop from -2; x -2, -1.2 and 1.5 are all 0.75 or more from the glass at 0, so
		// each piece misses it.
		Drop (p, 0, -2);
		Drop (p, 9, -1.2f);
		Drop (p, 18, 1.5f);
		Frames (100);
		Assert.Empty (Pieces ());
		Assert.True (Effect ());
		Assert.Equal (0, PlayerPrefs.GetInt ("score"));
	}

	[Fact]
	public void RewardedVideoShownOnceOnTheLoadAfterAFailedRound () {
		Load ();
		int shown = RewardBasedVideoAd.Instance.ShowCount;
		PlayerPrefs.SetInt ("rew", 1);
		SceneManager.LoadScene (0);
		Engine.Step ();
		Assert.Equal (shown + 1, RewardBasedVideoAd.Instance.ShowCount);
		Assert.Equal (0, PlayerPrefs.GetInt ("rew"));

		SceneManager.LoadScene (0);
		Engine.Step ();
		Assert.Equal (shown + 1, RewardBasedVideoAd.Instance.ShowCount);
	}

	[Fact]
	public void SpawnerDelayFollowsTheScoreBands () {
		PlayerControll p = Load ();
		Engine.Step (Drag (1));
		p.player.SetActive (false);
		HashSet<Rigidbody2D> seen = new HashSet<Rigidbody2D> (UnityEngine.Object.FindObjectsOfType<Rigidbody2D> ());
		float Interval (int score) {
			PlayerPrefs.SetInt ("score", score);
			int frames = 0;
			for (int balls = 0; balls < 2;) {
				Engine.Step ();
				// The count restarts while no ball has appeared and grows by one a frame after the
				// first, so it ends at the number of frames between the first and second new
				// balls; 50 frames give 1.0 s.
				frames = balls == 1 ? frames + 1 : 0;
				balls += UnityEngine.Object.FindObjectsOfType<Rigidbody2D> ().Count (b => b.gameObject.tag [0] == 'b' && seen.Add (b));
			}
			return frames * 0.02f;
		}
		Assert.Equal (1.0f, Interval (5), 1);
		Assert.Equal (0.5f, Interval (25), 1);
		Assert.Equal (0.4f, Interval (1300), 1);
		Assert.Equal (0.24f, Interval (25000), 2);
	}

	[Fact]
	public void PlayerIsClampedAtBothEnds () {
		PlayerControll p = Load ();
		Frames (3, Drag (400));
		Assert.Equal (2, p.player.transform.position.x);
		Frames (3, Drag (-400));
		Assert.Equal (-2, p.player.transform.position.x);
	}

	[Fact]
	public void LowerScoreLeavesTheBest () {
		PlayerControll p = Load ();
		PlayerPrefs.SetInt ("hscore", 5);
		PlayerPrefs.SetInt ("score", 3);
		Drop (p, (GlassIndex (p) + 1) % 8, 0);
		Frames (60);
		Assert.NotSame (p, Player ());
		Assert.Equal (5, PlayerPrefs.GetInt ("hscore"));
	}

	[Fact]
	public void SpecialForceCountGrowsWithEachCatch () {
		PlayerControll p = Load ();
		// Index 18 is the Finish piece, which the assert expects to give specialForce.
		Drop (p, 18, 0);
		Frames (20);
		Assert.IsType<specialForce> (Glass (p));
		// One unit apart the three balls never touch one another, and they reach the glass after
		// about 11, 25 and 34 frames.
		Drop (p, 0, 0, -2);
		Drop (p, 1, 0, -1);
		Drop (p, 2, 0, 0);
		Frames (60);
		Assert.Equal (6, PlayerPrefs.GetInt ("score"));

		Frames (600);
		Assert.InRange (GlassIndex (p), 0, 7);
	}

	[Fact]
	public void EraserLeavesTheGlass () {
		PlayerControll p = Load ();
		MonoBehaviour old = Glass (p);
		// Index 20 is the ereaser piece.
		Drop (p, 20, 0);
		Frames (20);
		Assert.Same (old, Glass (p));
		Assert.Equal (1, p.player.transform.childCount);
		Assert.Empty (Pieces ());
		Assert.True (Effect ());
	}
}
