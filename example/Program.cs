using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

/// <summary>
/// The engine's part: loads the scene and plays it from typed drags, one command a line.
/// "DX N" plays N frames (1 when left out) of a one-finger drag moving DX pixels a frame; "wait N"
/// plays N frames with no touch. A frame is 0.02 s. "--seed N" seeds Random.
/// </summary>
public static class Program {

	static GameObject player;
	static string glass;
	static int score;
	static int best;
	static readonly HashSet<Rigidbody2D> pieces = new HashSet<Rigidbody2D> ();

	public static void Main (string[] args) {
		if (args.Length == 2 && args [0] == "--seed") {
			Random.InitState (int.Parse (args [1]));
		}
		GameScene.Register ();
		SceneManager.LoadScene (0);
		Report ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			float dx = 0;
			int frames = 1;
			bool drag = words.Length > 0 && words [0] != "wait";
			bool read = words.Length is 1 or 2
				&& (!drag || float.TryParse (words [0], NumberStyles.Float, CultureInfo.InvariantCulture, out dx))
				&& (words.Length == 1 || int.TryParse (words [1], out frames));
			if (!read || frames < 1) {
				Console.WriteLine ("cannot read \"" + line + "\": skipped");
				continue;
			}
			for (int i = 0; i < frames; i++) {
				if (drag) {
					Engine.Step (new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 (dx, 0) });
				} else {
					Engine.Step ();
				}
				Report ();
			}
			if (drag) {
				Console.WriteLine ("player x " + Number (player.transform.position.x));
			}
		}
		Console.WriteLine ("end: score " + score + ", best " + best);
	}

	/// <summary>
	/// Prints what changed in the frame: pieces that start to fall, the score, the best score, a
	/// scene load and the glass under the Player.
	/// </summary>
	static void Report () {
		foreach (Rigidbody2D piece in UnityEngine.Object.FindObjectsOfType<Rigidbody2D> ()) {
			if (pieces.Add (piece)) {
				Console.WriteLine ("falls: " + piece.gameObject.tag + " at x " + Number (piece.transform.position.x));
			}
		}
		if (PlayerPrefs.GetInt ("score") != score) {
			score = PlayerPrefs.GetInt ("score");
			Console.WriteLine ("score " + score);
		}
		if (PlayerPrefs.GetInt ("hscore") != best) {
			best = PlayerPrefs.GetInt ("hscore");
			Console.WriteLine ("best " + best);
		}
		GameObject current = GameObject.FindGameObjectWithTag ("Player");
		if (current != player) {
			player = current;
			glass = null;
			Console.WriteLine ("scene " + SceneManager.GetActiveScene ().buildIndex + " loaded");
		}
		if (player.transform.childCount > 0) {
			string now = GameScene.Script (player.transform.GetChild (0).gameObject).GetType ().Name;
			if (now != glass) {
				glass = now;
				Console.WriteLine ("glass " + glass);
			}
		}
	}

	static string Number (float value) {
		return value.ToString ("0.00", CultureInfo.InvariantCulture);
	}
}
