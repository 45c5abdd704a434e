using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts the example afresh, with no saved prefs, and keeps what it prints.</summary>
public abstract class Play {
	protected readonly StringWriter printed = new StringWriter ();

	protected Play () {
		PlayerPrefs.DeleteAll ();
		Input.axes.Clear ();
		Time.timeScale = 1;
		Console.SetOut (printed);
		Example.Start ();
	}

	/// <summary>Example commands, as typed.</summary>
	protected static void Type (params string[] lines) {
		foreach (string line in lines)
			Example.Command (line);
	}

	protected static int Pref (string key) { return PlayerPrefs.GetInt (key); }

	protected static T Get<T> (string name) where T : Component { return GameObject.Find (name).GetComponent<T> (); }

	protected static void Finish (string car) {
		for (int i = 1; i <= 4; i++)
			Type ("trigger " + car + " waypoint" + i);
	}
}
