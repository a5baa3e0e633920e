using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The tests' one fixture: a clean engine with the example's scenes; load a scene, give input, run
/// frames. A script's exception (written to standard error, as the engine does) fails the test.
/// </summary>
public abstract class Game : IDisposable {
	readonly StringWriter errors = new StringWriter ();

	protected Game () {
		Engine.Reset ();
		Scenes.Register ();
		UnityEngine.Random.InitState (1);
		Console.SetError (errors);
	}

	public void Dispose () {
		Console.SetError (new StreamWriter (Console.OpenStandardError ()) { AutoFlush = true });
		Assert.Equal ("", errors.ToString ());
	}

	protected static void Load (string scene) {
		SceneManager.LoadScene (scene);
		Engine.Step ();
	}

	protected static void Run (float seconds) {
		Engine.Run (seconds);
	}

	/// <summary>
	/// A short press, then time for the script's 0.2 s lockout to pass.
	/// </summary>
	protected static void Press (string name, float value = 1) {
		Input.Set (name, value);
		Run (0.05f);
		Input.Set (name, 0);
		Run (0.25f);
	}

	/// <summary>
	/// Stage1 with the saved choices, run past its countdown; teams are saved when given.
	/// </summary>
	protected static GameController Match (int players, params int[] teams) {
		PlayerPrefs.SetInt ("PlayerNumber", players);
		for (int i = 0; i < teams.Length; i++) {
			PlayerPrefs.SetInt ("PlayerTeam" + (i + 1) + "P", teams [i]);
		}
		Load ("Stage1");
		Run (3.6f);
		return GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
	}

	protected static string Scene () {
		return SceneManager.GetActiveScene ().name;
	}
}
