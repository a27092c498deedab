/*
 * Base for the scene tests: each test's instance sends Console output to a new buffer and calls
 * Program.Start. That way every test begins as a first launch with empty PlayerPrefs. Parallel
 * runs are turned off because Console and Player's static state are shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test launches the example anew and types its commands, as a player would.
public abstract class playerTest {
	protected StringWriter output = new StringWriter ();

	protected playerTest () {
		Console.SetOut (output);
		Program.Start ();
	}

	protected void run (params string[] commands) {
		foreach (string command in commands) {
			Program.Command (command);
		}
	}

	protected int count (string start) {
		return output.ToString ().Split ('\n').Count (line => line.StartsWith (start));
	}

	protected string last () {
		// Trim removes the final newline so that the result is the last printed line, not an empty
		// string.
		return output.ToString ().Trim ().Split ('\n').Last ();
	}

	protected static Transform find (string name) {
		return GameObject.Find (name).transform;
	}

	/// <summary>
	/// Loads the menu again while keeping PlayerPrefs, then runs three frames.
	/// </summary>
	protected static void relaunch () {
		SceneManager.LoadScene ("MenuScreen");
		Program.Command ("wait 0.05");
	}
}
